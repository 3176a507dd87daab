/*
 * A Form that takes its text colour from the shared Theme when it is constructed.
 */
using System.Windows.Forms;

namespace Garretor.Windows.Forms
{
    public class ThemeForm : Form
    {
        public ThemeForm()
        {
            ForeColor = Theme.CurrentTheme.FormForeColor;
        }
    }
}
