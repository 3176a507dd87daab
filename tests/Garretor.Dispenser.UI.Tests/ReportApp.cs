using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Garretor.Dispenser.Entities.Reports;
using Garretor.Dispenser.Enums;
using Garretor.Dispenser.Managers.ProcessUPHs;
using Garretor.Dispenser.UI.UserControls.Reports;
using Garretor.Internationalization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Garretor.Dispenser.UI.Tests
{
    /// <summary>
    /// Starts the program as Program.Main does, on a database of its own, and drives its main
    /// window on one UI thread that all tests share.
    /// </summary>
    public sealed class ReportApp : IDisposable
    {
        private static readonly Control Invoker = StartUiThread();
        private readonly string _dbFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        private readonly UcProductionReport _report;

        public ReportApp(string gradation = "00")
        {
            var dispConfig = DispConfig.Read();
            dispConfig.ConnectionString = "Data Source=" + _dbFile;
            dispConfig.Work.Gradation = gradation;
            GlobalManager.Instance.Start(dispConfig);
            GlobalInternationalizationManager.Language.ChangeLanguage(dispConfig.Language);
            Form = OnUi(() =>
            {
                var form = new FrmMain();
                form.Show();
                return form;
            });
            _report = OnUi(() => Form.Controls.OfType<UcProductionReport>().Single());
            Report = _report;
        }

        public FrmMain Form { get; }

        /// <summary>
        /// The report the tests drive: the main window's, or its older twin after UseTwin.
        /// </summary>
        public UserControl Report { get; private set; }

        public ProcessUPHManager Manager => GlobalManager.Instance.GetManager<ProcessUPHManager>("ProcessUPHManager");

        public static T OnUi<T>(Func<T> func)
        {
            return (T)Invoker.Invoke(func);
        }

        public static void OnUi(Action action)
        {
            Invoker.Invoke(action);
        }

        /// <summary>
        /// Waits until the condition, read on the UI thread, holds.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int seconds = 15)
        {
            var watch = Stopwatch.StartNew();
            while (!OnUi(condition))
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Thread.Sleep(50);
            }
        }

        public void UseTwin()
        {
            Report = OnUi(() =>
            {
                var twin = new UcProductionReportBackup { Dock = DockStyle.Fill };
                Form.Controls.Add(twin);
                twin.BringToFront();
                return twin;
            });
        }

        public void Execute(string sql, object parms = null)
        {
            GlobalManager.Instance.FreeSql.Ado.ExecuteNonQuery(sql, parms);
        }

        public void AddUPH(DateTime groupStart, int ok, int ng)
        {
            Execute("INSERT INTO ProcessUPHEntity (CreationTime, UPHGroup, OKQuantity, NGQuantity) VALUES (@Time, @Group, @OK, @NG)",
                new { Time = groupStart, Group = groupStart.ToString("HHmm"), OK = ok, NG = ng });
        }

        /// <summary>
        /// A part that took its last minute up to end, with ProcessResult 0 (OK) or 1 (NG).
        /// </summary>
        public void AddProcessData(DateTime end, int result)
        {
            Execute("INSERT INTO ProcessDataEntity (CreationTime, ProcessStartTime, ProcessEndTime, ProcessResult) VALUES (@End, @Start, @End, @Result)",
                new { Start = end.AddMinutes(-1), End = end, Result = result });
        }

        public void AddWait(LinkType linkType, DateTime start, DateTime end, DateTime? created = null)
        {
            Execute("INSERT INTO LinkWaitEntity (CreationTime, LinkType, WaitStartTime, WaitEndTime) VALUES (@Created, @LinkType, @Start, @End)",
                new { Created = created ?? start, LinkType = linkType, Start = start, End = end });
        }

        public void AddStatus(DateTime time, EQPStatusType status)
        {
            Execute("INSERT INTO EQPCurrentStatusEntity (CurrentTime, Status) VALUES (@Time, @Status)", new { Time = time, Status = status });
        }

        public T Field<T>(string name)
        {
            return (T)Report.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Report);
        }

        public void SetRange(DateTime start, DateTime end)
        {
            OnUi(() =>
            {
                Field<DateTimePicker>("dtpStartDate").Value = start;
                Field<DateTimePicker>("dtpStartTime").Value = start;
                Field<DateTimePicker>("dtpEndDate").Value = end;
                Field<DateTimePicker>("dtpEndTime").Value = end;
            });
        }

        /// <summary>
        /// The range the pickers show: dates from the date pickers, times from the time pickers.
        /// </summary>
        public Tuple<DateTime, DateTime> Range()
        {
            return OnUi(() => Tuple.Create(
                Field<DateTimePicker>("dtpStartDate").Value.Date + Field<DateTimePicker>("dtpStartTime").Value.TimeOfDay,
                Field<DateTimePicker>("dtpEndDate").Value.Date + Field<DateTimePicker>("dtpEndTime").Value.TimeOfDay));
        }

        /// <summary>
        /// Clicks without waiting, since the click may open a modal message box.
        /// </summary>
        public void Click(Button button)
        {
            Invoker.BeginInvoke((Action)button.PerformClick);
        }

        public List<ProductionReportModel> Rows()
        {
            return OnUi(() => Field<DataGridView>("DgvMain").Rows.Cast<DataGridViewRow>().Select(r => (ProductionReportModel)r.DataBoundItem).ToList());
        }

        /// <summary>
        /// Clicks the button and waits until the grid holds new rows.
        /// </summary>
        public List<ProductionReportModel> Reload(Button button)
        {
            var before = Rows();
            Click(button);
            WaitFor(() => !Rows().SequenceEqual(before));
            return Rows();
        }

        public List<ProductionReportModel> Search(DateTime start, DateTime end)
        {
            SetRange(start, end);
            return Reload(Field<Button>("BtnSearch"));
        }

        /// <summary>
        /// Waits for the open message box, answers it and returns its caption.
        /// </summary>
        public static string Answer(DialogResult answer)
        {
            Form box = null;
            WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal)) != null);
            return OnUi(() =>
            {
                string caption = box.Text;
                box.DialogResult = answer;
                return caption;
            });
        }

        public void Dispose()
        {
            // The report never leaves the language event, as the program holds one for its whole
            // life; the tests make one each, so a closed one is taken off here.
            GlobalInternationalizationManager.Language.OnLanguageChanged -=
                (EventHandler<string>)Delegate.CreateDelegate(typeof(EventHandler<string>), _report, "Language_OnLanguageChanged");
            OnUi(() =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
            });
            File.Delete(_dbFile);
        }

        private static Control StartUiThread()
        {
            Control invoker = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                invoker = new Control();
                invoker.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            return invoker;
        }
    }
}
