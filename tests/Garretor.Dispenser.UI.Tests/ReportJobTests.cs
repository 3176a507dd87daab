/*
 * Each test opens the program's main window through ReportApp and drives one job of the production
 * report: the shift choice, a search, a reversed range, paging through a long range, the chart
 * window and switching language. Data goes straight into the test's database and buttons are
 * clicked without waiting. Results are read from the report's private controls by reflection,
 * polling until the UI thread has caught up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Garretor.Dispenser.UI.Forms.ProcessDatas;
using Xunit;

namespace Garretor.Dispenser.UI.Tests
{
    /// <summary>
    /// One test a job of the report screen, from the program's start.
    /// </summary>
    public class ReportJobTests
    {
        private static readonly DateTime Day = DateTime.Today.AddDays(-3);

        [Fact]
        public void ShiftChoiceFillsPickersFromSettings()
        {
            using (var app = new ReportApp())
            {
                // The shift combo holds items with values 0, 1 and 2. Index 1 is the day shift
                // from 07:00 to 19:00 today, and index 2 is the night shift from 19:00 yesterday
                // (Today minus 5 hours) to 07:00 today.
                var combo = app.Field<ComboBox>("CbbWork");
                Assert.Equal(new[] { 0, 1, 2 }, ReportApp.OnUi(() => ((IList<KeyValuePair<string, int>>)combo.DataSource).Select(i => i.Value).ToArray()));

                ReportApp.OnUi(() => combo.SelectedIndex = 1);
                Assert.Equal(Tuple.Create(DateTime.Today.AddHours(7), DateTime.Today.AddHours(19)), app.Range());

                ReportApp.OnUi(() => combo.SelectedIndex = 2);
                var night = Tuple.Create(DateTime.Today.AddHours(-5), DateTime.Today.AddHours(7));
                Assert.Equal(night, app.Range());

                // Index 0 picks the shift that holds the current time: between 07:00 and 19:00 the
                // day shift, after 19:00 tonight's shift until 07:00 tomorrow, and before 07:00
                // the night shift that began yesterday.
                ReportApp.OnUi(() => combo.SelectedIndex = 0);
                var now = DateTime.Now;
                if (now > DateTime.Today.AddHours(19)) night = Tuple.Create(DateTime.Today.AddHours(19), DateTime.Today.AddHours(31));
                bool inDay = now >= DateTime.Today.AddHours(7) && now <= DateTime.Today.AddHours(19);
                Assert.Equal(inDay ? Tuple.Create(DateTime.Today.AddHours(7), DateTime.Today.AddHours(19)) : night, app.Range());
            }
        }

        [Fact]
        public void SearchFillsOneRowPerHourAndTotal()
        {
            using (var app = new ReportApp())
            {
                // 10 OK and 2 NG in the 08:00 group give row 1 a yield of 10 / 12 = 83.33 %, and
                // the Total row repeats the 10.
                app.AddUPH(Day.AddHours(8), 10, 2);
                var rows = app.Search(Day.AddHours(7), Day.AddHours(10));

                Assert.Equal(new[] { "07:00", "08:00", "09:00", "Total" }, rows.Select(r => r.CurrentTime));
                // Only the hour rows are checked for numbers; the Total row is left out of this
                // check.
                Assert.Equal(new[] { 1, 2, 3 }, rows.Take(3).Select(r => r.RowNum));
                Assert.Equal(10, rows[1].ResultOK);
                Assert.Equal(83.33, rows[1].Yield);
                Assert.Equal(10, rows[3].ResultOK);
            }
        }

        [Fact]
        public void StartAfterEndShowsErrorAndLoadsNothing()
        {
            using (var app = new ReportApp())
            {
                // With the end before the start, Search and Chart both answer with the same error
                // box caption.
                app.SetRange(Day.AddHours(10), Day.AddHours(7));
                app.Click(app.Field<Button>("BtnSearch"));
                Assert.Equal("异常", ReportApp.Answer(DialogResult.OK));

                app.Click(app.Field<Button>("BtnChart"));
                Assert.Equal("异常", ReportApp.Answer(DialogResult.OK));

                // A short pause lets any load that should not happen reach the grid before the
                // check.
                Thread.Sleep(500);
                Assert.Empty(app.Rows());
                Assert.False(FrmProductionReportChart.IsVisible);
            }
        }

        [Fact]
        public void PagerStepsThroughALongRange()
        {
            using (var app = new ReportApp())
            {
                // 48 hours, from 07:00 on Day to 07:00 two days on, make Search ask first.
                // Answering No loads nothing, and Yes loads a first page of 25 rows.
                app.SetRange(Day.AddHours(7), Day.AddHours(55));
                app.Click(app.Field<Button>("BtnSearch"));
                Assert.Equal("提示", ReportApp.Answer(DialogResult.No));
                Thread.Sleep(500);
                Assert.Empty(app.Rows());

                app.Click(app.Field<Button>("BtnSearch"));
                Assert.Equal("提示", ReportApp.Answer(DialogResult.Yes));
                ReportApp.WaitFor(() => app.Rows().Count == 25);

                // The pager sits two levels under panelFooter: its first button goes back, its
                // last goes forward, and its one label reads page / pages.
                var pager = ReportApp.OnUi(() => app.Report.Controls.Find("panelFooter", true)[0].Controls[0].Controls[0]);
                var previous = ReportApp.OnUi(() => pager.Controls.OfType<Button>().First());
                var next = ReportApp.OnUi(() => pager.Controls.OfType<Button>().Last());
                Func<string> page = () => ReportApp.OnUi(() => pager.Controls.OfType<Label>().Single().Text);
                Assert.Equal("1 / 2", page());
                Assert.False(ReportApp.OnUi(() => previous.Enabled));

                // Page two starts at row number 25, which is 07:00 of the next day, 24 hours after
                // the first row.
                var rows = app.Reload(next);
                Assert.Equal(25, rows[0].RowNum);
                Assert.Equal(Day.AddDays(1).ToString("yyyy-MM-dd"), rows[0].CurrentDate);
                Assert.Equal("07:00", rows[0].CurrentTime);
                Assert.Equal("2 / 2", page());
                Assert.False(ReportApp.OnUi(() => next.Enabled));

                rows = app.Reload(previous);
                Assert.Equal(1, rows[0].RowNum);
                Assert.Equal("1 / 2", page());
            }
        }

        [Fact]
        public void ChartOpensReloadsAndEnablesTheButtonWhenClosed()
        {
            using (var app = new ReportApp())
            {
                app.AddUPH(Day.AddHours(8), 10, 2);
                app.SetRange(Day.AddHours(7), Day.AddHours(10));
                var button = app.Field<Button>("BtnChart");
                app.Click(button);

                FrmProductionReportChart chartForm = null;
                ReportApp.WaitFor(() => (chartForm = Application.OpenForms.OfType<FrmProductionReportChart>().FirstOrDefault()) != null);
                // The chart control is a private field of the chart form, read by reflection.
                var chart = (Chart)typeof(FrmProductionReportChart).GetField("chartReport", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chartForm);
                // Returns empty until the form has added at least five series, since looking up
                // OKSeries by name before it exists would throw.
                Func<double[]> okPoints = () => ReportApp.OnUi(() => chart.Series.Count < 5 ? new double[0] : chart.Series["OKSeries"].Points.Select(p => p.YValue).ToArray());
                ReportApp.WaitFor(() => okPoints().Length == 3);
                // One point per hour row: nothing at 07:00, 10 at 08:00, nothing at 09:00.
                Assert.Equal(new double[] { 0, 10, 0 }, okPoints());
                Assert.Equal(3, ReportApp.OnUi(() => chart.Series["ActivationRate"].Points.Count));
                // The button stays disabled while the chart form is open.
                Assert.False(ReportApp.OnUi(() => button.Enabled));

                // The report's host shows it again, which enables the button while the chart is open.
                ReportApp.OnUi(() =>
                {
                    app.Report.Visible = false;
                    app.Report.Visible = true;
                });
                // A second click with new 09:00 data reloads the same chart form, so its third
                // point becomes 4 and only one chart form is open.
                app.AddUPH(Day.AddHours(9), 4, 0);
                app.Click(button);
                ReportApp.WaitFor(() => okPoints().SequenceEqual(new double[] { 0, 10, 4 }));
                Assert.Single(ReportApp.OnUi(() => Application.OpenForms.OfType<FrmProductionReportChart>().ToList()));

                ReportApp.OnUi(() => chartForm.Close());
                // Closing the chart form enables the button again.
                ReportApp.WaitFor(() => button.Enabled);
            }
        }

        [Fact]
        public void LanguageMenuTranslatesTheReport()
        {
            using (var app = new ReportApp())
            {
                // The main menu's language items are found by their culture text. Clicking one
                // retranslates the report's labels, buttons, column headers and shift names at
                // once.
                ReportApp.OnUi(() => app.Form.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "en-US").PerformClick());

                Assert.Equal("Start:", ReportApp.OnUi(() => app.Field<Label>("label2").Text));
                Assert.Equal("Search", ReportApp.OnUi(() => app.Field<Button>("BtnSearch").Text));
                Assert.Equal("Yield (%)", ReportApp.OnUi(() => app.Field<DataGridViewColumn>("ColYield").HeaderText));
                var combo = app.Field<ComboBox>("CbbWork");
                Assert.Equal("1:Day shift", ReportApp.OnUi(() => ((IList<KeyValuePair<string, int>>)combo.DataSource)[1].Key));

                // Switching back to zh-CN restores the original Search button text.
                ReportApp.OnUi(() => app.Form.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "zh-CN").PerformClick());
                Assert.Equal("查询", ReportApp.OnUi(() => app.Field<Button>("BtnSearch").Text));
            }
        }
    }
}
