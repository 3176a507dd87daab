/*
 * Each test starts the program on a fresh database and searches hours of a day three days back. It
 * then feeds finished parts or a counter clear through the registered ProcessUPHManager and polls
 * the grid on the UI thread until the change shows. The checks cover the hour row a part lands in,
 * the Total row, a second search reading the same counts back, and the single delayed reload after
 * a clear.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Xunit;

namespace Garretor.Dispenser.UI.Tests
{
    /// <summary>
    /// Finished parts and counter clears reach the open report through the manager the start registers.
    /// </summary>
    public class ProcessUPHManagerTests
    {
        private static readonly DateTime Day = DateTime.Today.AddDays(-3);

        [Fact]
        public void FinishedPartsUpdateTheirHourRowAndTotalAtOnce()
        {
            using (var app = new ReportApp())
            {
                // 07:00 to 10:00 yields the 07:00, 08:00 and 09:00 rows plus Total, so index 1 is
                // 08:00 and index 3 is Total.
                app.Search(Day.AddHours(7), Day.AddHours(10));

                app.Manager.AddPart(Day.AddHours(8).AddMinutes(15), true);
                app.Manager.AddPart(Day.AddHours(8).AddMinutes(20), true);
                app.Manager.AddPart(Day.AddHours(8).AddMinutes(59), false);

                // The NG part is added last, so once it shows, the two OK parts have been counted
                // too.
                ReportApp.WaitFor(() => app.Rows()[1].ResultNG == 1);
                var rows = app.Rows();
                Assert.Equal(new[] { 0, 2, 0, 2 }, rows.Select(r => r.ResultOK));
                Assert.Equal(new[] { 0, 1, 0, 1 }, rows.Select(r => r.ResultNG));
                // 2 OK out of 3 parts is 66.666…, shown to two places as 66.67.
                Assert.Equal(66.67, rows[1].Yield);
                Assert.Equal(66.67, rows[3].Yield);

                rows = app.Search(Day.AddHours(7), Day.AddHours(10));
                Assert.Equal(new[] { 0, 2, 0, 2 }, rows.Select(r => r.ResultOK));
                Assert.Equal(new[] { 0, 1, 0, 1 }, rows.Select(r => r.ResultNG));
            }
        }

        [Fact]
        public void CounterClearReloadsTheReportOnceAfterItsDelay()
        {
            using (var app = new ReportApp())
            {
                app.Search(Day.AddHours(7), Day.AddHours(10));
                // Written straight to the database, so the open grid shows the 7 only after a
                // reload.
                app.AddUPH(Day.AddHours(9), 7, 0);

                var watch = Stopwatch.StartNew();
                app.Manager.ClearCounters();
                ReportApp.WaitFor(() => app.Rows()[2].ResultOK == 7);
                // The 09:00 row must not update before 2.9 seconds have passed since the clear.
                Assert.InRange(watch.Elapsed.TotalSeconds, 2.9, 8);

                var reloaded = app.Rows();
                // Had the clear reloaded again within this pause, the rows would differ from those
                // read just before it.
                Thread.Sleep(1500);
                Assert.Equal(reloaded, app.Rows());
            }
        }

        [Fact]
        public void PartsBeforeTheGradationMinuteBelongToThePreviousGroup()
        {
            // Gradation 30 starts each group at minute 30 of the hour.
            using (var app = new ReportApp("30"))
            {
                app.Search(Day.AddHours(7.5), Day.AddHours(9.5));

                // 08:29 still counts toward the 07:30 group; 08:30 opens the next one.
                app.Manager.AddPart(Day.AddHours(8).AddMinutes(29), true);
                app.Manager.AddPart(Day.AddHours(8).AddMinutes(30), false);

                ReportApp.WaitFor(() => app.Rows()[1].ResultNG == 1);
                var rows = app.Rows();
                Assert.Equal(new[] { "07:30", "08:30", "Total" }, rows.Select(r => r.CurrentTime));
                Assert.Equal(new[] { 1, 0, 1 }, rows.Select(r => r.ResultOK));
                Assert.Equal(new[] { 0, 1, 1 }, rows.Select(r => r.ResultNG));
            }
        }
    }
}
