using System;
using System.Windows.Forms;
using Garretor.Internationalization;

namespace Garretor.Dispenser.UI
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var dispConfig = DispConfig.Read();
            GlobalManager.Instance.Start(dispConfig);
            GlobalInternationalizationManager.Language.ChangeLanguage(dispConfig.Language);

            Application.EnableVisualStyles();
            Application.Run(new FrmMain());
        }
    }
}
