/*
 * Builds the main window in code: one menu item per subfolder of Languages beside the exe, each
 * switching the shared language manager to that folder's name, and the production report filling
 * the rest. A missing Languages folder makes GetDirectories throw, so the window is never built.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Garretor.Dispenser.UI.UserControls.Reports;
using Garretor.Internationalization;
using Garretor.Windows.Forms;

namespace Garretor.Dispenser.UI
{
    /// <summary>
    /// The main window: the production report, and a menu with one item per language folder.
    /// </summary>
    public class FrmMain : ThemeForm
    {
        public FrmMain()
        {
            Text = "Dispenser";
            ClientSize = new Size(1000, 700);

            var menu = new MenuStrip();
            foreach (var folder in Directory.GetDirectories(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages")))
            {
                string language = Path.GetFileName(folder);
                menu.Items.Add(language, null, (sender, e) => GlobalInternationalizationManager.Language.ChangeLanguage(language));
            }

            Controls.Add(new UcProductionReport { Dock = DockStyle.Fill });
            // The menu is added after the report: docking lays out the last-added control first,
            // so the top-docked menu takes its strip before the report fills what is left.
            Controls.Add(menu);
            MainMenuStrip = menu;
        }
    }
}
