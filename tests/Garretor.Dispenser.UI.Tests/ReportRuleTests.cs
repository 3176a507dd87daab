/*
 * Checks the report rules by filling a ReportApp with process records, UPH counts, waits and
 * equipment status changes, running Search over a time range and comparing the returned grid rows
 * column by column. Each test opens its own ReportApp in a using block, so the data it adds stays
 * within that test. The rows come back as one per bucket followed by a Total row. The last test
 * skips the grid and checks ReportPageModel's paging arithmetic directly.
 */
using System;
using Garretor.Dispenser.Entities.Pages;
using Garretor.Dispenser.Enums;
using Xunit;

namespace Garretor.Dispenser.UI.Tests
{
    /// <summary>
    /// The rules the report's rows rest on, read from the grid after a search.
    /// </summary>
    public class ReportRuleTests
    {
        /// <summary>
        /// All times are offsets from midnight three days back, so the hour buckets do not depend
        /// on when the tests run.
        /// </summary>
        private static readonly DateTime Day = DateTime.Today.AddDays(-3);

        [Fact]
        public void UPHRowsComeBeforeProcessRecordsWhichFallIntoGradationBuckets()
        {
            using (var app = new ReportApp("30"))
            {
                // Each pair is a minute past 08:00 and the second argument to AddProcessData. The
                // counts below show 1 as NG and 0 as OK: 08:15 OK lands in 07:30, while 08:45 NG
                // and 09:10 OK land in 08:30.
                foreach (var part in new[] { Tuple.Create(15, 0), Tuple.Create(45, 1), Tuple.Create(70, 0) })
                {
                    app.AddProcessData(Day.AddHours(8).AddMinutes(part.Item1), part.Item2);
                }
                // A 07:30–10:30 range with 30 as the bucket minute gives three half-past rows plus
                // Total.
                var rows = app.Search(Day.AddHours(7.5), Day.AddHours(10.5));
                Assert.Equal(new[] { "07:30", "08:30", "09:30", "Total" }, rows.ConvertAll(r => r.CurrentTime));
                Assert.Equal(new[] { 1, 1, 0, 2 }, rows.ConvertAll(r => r.ResultOK));
                Assert.Equal(new[] { 0, 1, 0, 1 }, rows.ConvertAll(r => r.ResultNG));

                // Parts after midnight, before the Gradation minute, belong to the day before's 23:30.
                app.AddProcessData(Day.AddHours(23.75), 1);
                // With 23:45 NG and 00:15 OK both counted under 23:30, that row reads 1 OK and 1
                // NG.
                app.AddProcessData(Day.AddHours(24.25), 0);
                rows = app.Search(Day.AddHours(22.5), Day.AddHours(25.5));
                Assert.Equal(new[] { "22:30", "23:30", "00:30", "Total" }, rows.ConvertAll(r => r.CurrentTime));
                Assert.Equal(new[] { 0, 1, 0, 1 }, rows.ConvertAll(r => r.ResultOK));
                Assert.Equal(new[] { 0, 1, 0, 1 }, rows.ConvertAll(r => r.ResultNG));

                // With a UPH row in range, the expected counts come from UPH alone. The 07:30 and
                // 08:30 process records no longer show, so OK becomes 0, 5, 0 and every NG becomes
                // 0.
                app.AddUPH(Day.AddHours(8.5), 5, 0);
                rows = app.Search(Day.AddHours(7.5), Day.AddHours(10.5));
                Assert.Equal(new[] { 0, 5, 0, 5 }, rows.ConvertAll(r => r.ResultOK));
                Assert.Equal(new[] { 0, 0, 0, 0 }, rows.ConvertAll(r => r.ResultNG));
            }
        }

        [Fact]
        public void WaitAcrossAnHourBoundaryIsSplitBetweenTheTwoRows()
        {
            using (var app = new ReportApp())
            {
                // 08:50–09:20 splits into 10 minutes for hour 08 and 20 for hour 09. The
                // downstream 09:55–10:05 splits 5 and 5. The totals are 30 and 10.
                app.AddWait(LinkType.UpStream, Day.AddHours(8).AddMinutes(50), Day.AddHours(9).AddMinutes(20));
                app.AddWait(LinkType.DownStream, Day.AddHours(9).AddMinutes(55), Day.AddHours(10).AddMinutes(5));
                var rows = app.Search(Day.AddHours(8), Day.AddHours(11));

                Assert.Equal(new[] { 10.0, 20, 0, 30 }, rows.ConvertAll(r => r.UpStreamWait.TotalMinutes));
                Assert.Equal(new[] { 0.0, 5, 5, 10 }, rows.ConvertAll(r => r.DownStreamWait.TotalMinutes));
            }
        }

        [Fact]
        public void WaitStartingBeforeTheFirstGradationBucketKeepsItsPartAndTheLaterWaitsCount()
        {
            using (var app = new ReportApp("30"))
            {
                app.AddWait(LinkType.UpStream, Day.AddHours(8).AddMinutes(15), Day.AddHours(8).AddMinutes(45));
                app.AddWait(LinkType.UpStream, Day.AddHours(9), Day.AddHours(9).AddMinutes(10));
                // The search starts at 08:10, so the first row is 08:30. Its 25 minutes are the 15
                // from 08:30–08:45 plus all 10 of the 09:00 wait.
                var rows = app.Search(Day.AddHours(8).AddMinutes(10), Day.AddHours(10.5));

                Assert.Equal(new[] { "08:30", "09:30", "Total" }, rows.ConvertAll(r => r.CurrentTime));
                Assert.Equal(new[] { 25.0, 0, 25 }, rows.ConvertAll(r => r.UpStreamWait.TotalMinutes));
            }
        }

        [Fact]
        public void StatusChangesGiveIdleRunningAndEfficiency()
        {
            using (var app = new ReportApp())
            {
                // Hour 07 is idle until 07:30. Hour 08 is idle 08:10–08:30 and loses 10 minutes to
                // the upstream wait, leaving 30 running.
                app.AddStatus(Day.AddHours(6.5), EQPStatusType.Idle);
                app.AddStatus(Day.AddHours(7.5), EQPStatusType.NormalOperation);
                app.AddStatus(Day.AddHours(8).AddMinutes(10), EQPStatusType.Idle);
                app.AddStatus(Day.AddHours(8.5), EQPStatusType.NormalOperation);
                app.AddWait(LinkType.UpStream, Day.AddHours(8).AddMinutes(40), Day.AddHours(8).AddMinutes(50));
                app.AddUPH(Day.AddHours(8), 1, 0);
                var rows = app.Search(Day.AddHours(7), Day.AddHours(10));

                Assert.Equal(new[] { 30.0, 20, 0 }, rows.GetRange(0, 3).ConvertAll(r => r.IdleTime.TotalMinutes));
                Assert.Equal(new[] { 30.0, 30, 60 }, rows.GetRange(0, 3).ConvertAll(r => r.RunningTime.TotalMinutes));
                // Efficiency here is running minutes over 60 as a percentage: 30 gives 50 and 60
                // gives 100.
                Assert.Equal(new[] { 50.0, 50, 100 }, rows.GetRange(0, 3).ConvertAll(r => r.Efficency));
            }
        }

        [Fact]
        public void TwinCountsItsHoursTakesTheStatusInForceAndExtendsOverlappingWaits()
        {
            using (var app = new ReportApp())
            {
                // In twin mode the rows are labelled by hour alone.
                app.UseTwin();
                app.AddUPH(Day.AddHours(8), 10, 0);
                // NormalOperation until 07:30 is expected as idle here, and Running is expected as
                // running. Waits do not cut running time, so hour 08 still shows 60.
                app.AddStatus(Day.AddHours(6.5), EQPStatusType.NormalOperation);
                app.AddStatus(Day.AddHours(7.5), EQPStatusType.Running);
                // The 08:50 wait is dropped as the later-made 08:20 one starts before its end; the
                // 08:20 one then runs 10 min past the 08:00 one.
                app.AddWait(LinkType.UpStream, Day.AddHours(8), Day.AddHours(8.5));
                app.AddWait(LinkType.UpStream, Day.AddHours(8).AddMinutes(50), Day.AddHours(8).AddMinutes(55));
                app.AddWait(LinkType.UpStream, Day.AddHours(8).AddMinutes(20), Day.AddHours(8).AddMinutes(40), Day.AddHours(9));
                var rows = app.Search(Day.AddHours(7), Day.AddHours(10));

                Assert.Equal(new[] { "07", "08", "09", "Total" }, rows.ConvertAll(r => r.CurrentTime));
                Assert.Equal(new[] { 0, 10, 0, 10 }, rows.ConvertAll(r => r.ResultOK));
                Assert.Equal(new[] { 30.0, 0, 0, 30 }, rows.ConvertAll(r => r.IdleTime.TotalMinutes));
                Assert.Equal(new[] { 30.0, 60, 60, 150 }, rows.ConvertAll(r => r.RunningTime.TotalMinutes));
                // 08:00–08:30 extended to 08:40 gives 40 minutes in hour 08.
                Assert.Equal(new[] { 0.0, 40, 0, 40 }, rows.ConvertAll(r => r.UpStreamWait.TotalMinutes));
            }
        }

        [Fact]
        public void TotalRowSumsTheHoursAndGoesLast()
        {
            using (var app = new ReportApp())
            {
                app.AddUPH(Day.AddHours(8), 10, 2);
                app.AddUPH(Day.AddHours(9), 5, 3);
                app.AddWait(LinkType.UpStream, Day.AddHours(8).AddMinutes(50), Day.AddHours(9).AddMinutes(20));
                // Index 3 is the row after the three hourly rows.
                var total = app.Search(Day.AddHours(7), Day.AddHours(10))[3];

                Assert.Equal("Total", total.CurrentTime);
                Assert.Equal(15, total.ResultOK);
                Assert.Equal(5, total.ResultNG);
                // Yield is OK over OK plus NG: 15 of 20 gives 75.
                Assert.Equal(75, total.Yield);
                Assert.Equal(30, total.UpStreamWait.TotalMinutes);
                // With no status changes, 180 minutes less the 30-minute wait gives 150 running
                // minutes. 150 over 180 is the 83.33 efficiency, kept to two decimals.
                Assert.Equal(150, total.RunningTime.TotalMinutes);
                Assert.Equal(83.33, total.Efficency);
            }
        }

        [Fact]
        public void PagesAreSlicesOf24HoursFromTheStartHour()
        {
            // The start time 07:45 on Day and the end time 08:00 on Day+2 span 49 hours from
            // 07:00. That makes three 24-hour pages.
            var page = new ReportPageModel
            {
                StartDate = Day,
                StartTime = Day.AddHours(7).AddMinutes(45),
                EndDate = Day.AddDays(2),
                EndTime = Day.AddHours(8),
                PageIndex = 2
            };

            Assert.Equal(3, page.PageCount);
            Assert.Equal(24, page.PreviousCount);
            // Page 2 starts 24 hours after the start hour, which is cut back to 07:00, and ends 24
            // hours later.
            Assert.Equal(Day.AddDays(1).AddHours(7), page.StartDateTime);
            Assert.Equal(Day.AddDays(2).AddHours(7), page.EndDateTime);
            page.PageIndex = 3;
            // The last page ends at the real end rather than a full 24 hours on.
            Assert.Equal(Day.AddDays(2).AddHours(8), page.EndDateTime);
            page.PageIndex = 1;
            // Page 1 keeps the exact start minute.
            Assert.Equal(Day.AddHours(7).AddMinutes(45), page.StartDateTime);
        }
    }
}
