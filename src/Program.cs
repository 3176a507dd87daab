/*
 * Starts the program: it reads the settings, opens the database, sets the language, routes the
 * dispenser's parts and counter resets into the UPH manager, and then runs the main window.
 */
using System;
using System.Windows.Forms;
using Dispenser;
using Garretor.Dispenser.Managers.ProcessUPHs;
using Garretor.Internationalization;

namespace Garretor.Dispenser.UI
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var dispConfig = DispConfig.Read();
            // This must run before GetManager, which returns null for a name that is not
            // registered.
            GlobalManager.Instance.Start(dispConfig);
            // This is set before FrmMain is built, so texts load from the configured language.
            GlobalInternationalizationManager.Language.ChangeLanguage(dispConfig.Language);

            var processUPHManager = GlobalManager.Instance.GetManager<ProcessUPHManager>("ProcessUPHManager");
            var dispenser = new StandardInputDispenser(Console.In);
            // DateTime.Now stamps each part when its event arrives, and that time picks its UPH
            // group.
            dispenser.OnPartFinished += isOK => processUPHManager.AddPart(DateTime.Now, isOK);
            dispenser.OnCounterCleared += processUPHManager.ClearCounters;
            dispenser.Start();

            Application.EnableVisualStyles();
            Application.Run(new FrmMain());
        }
    }
}
