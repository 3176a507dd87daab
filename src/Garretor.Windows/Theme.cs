using System.Drawing;

namespace Garretor.Windows
{
    /// <summary>
    /// The colours the program's windows take.
    /// </summary>
    public class Theme
    {
        public static Theme CurrentTheme { get; } = new Theme();

        public Color FormForeColor { get; } = SystemColors.ControlText;
    }
}
