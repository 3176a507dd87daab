using System.Windows.Forms;

namespace Garretor.Windows.Forms
{
    public class ThemeUserControl : UserControl
    {
        public ThemeUserControl()
        {
            ForeColor = Theme.CurrentTheme.FormForeColor;
        }

        /// <summary>
        /// Sets the cursor on the UI thread, from whichever thread it is called.
        /// </summary>
        public void SetCursor(Cursor cursor)
        {
            this.Invoke(() => Cursor = cursor);
        }
    }
}
