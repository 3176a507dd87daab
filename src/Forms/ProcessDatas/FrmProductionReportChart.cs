/*
 * Builds a production report chart with two areas: one shows activation rate as a line and
 * upstream and downstream wait minutes as columns, the other shows OK and NG counts as stacked
 * columns. The constructor stores the report list, and Load or ReLoad starts the background
 * worker. Its DoWork handler queues all chart building onto the UI thread through BeginInvoke,
 * running SetLinkWaitChart and then SetProcessDataChart. The static IsComplete flag is shared by
 * every instance. It is cleared before each run and set again on RunWorkerCompleted or on closing,
 * so a second load while it is false only shows a warning.
 */
using Garretor.Internationalization;
using Garretor.Windows;
using Garretor.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garretor.Dispenser.Entities.Reports;
using Garretor.Logging;
using Microsoft.Extensions.Logging;
using System.Windows.Forms.DataVisualization.Charting;

namespace Garretor.Dispenser.UI.Forms.ProcessDatas
{
    /// <summary>
    /// 生产数据报表
    /// </summary>
    public partial class FrmProductionReportChart : ThemeForm
    {
        #region 窗体通用方法
        /// <summary>
        /// 生产数据窗体是否可见
        /// </summary>
        public static bool IsVisible { get; private set; } = false;

        /// <summary>
        /// 生产数据窗体是否完成
        /// </summary>
        public static bool IsComplete { get; private set; } = true;

        /// <summary>
        /// 记录日志
        /// </summary>
        private ILogger _logger;

        /// <summary>
        /// 产量报表数据
        /// </summary>
        private List<ProductionReportModel> _reportsModels;

        /// <summary>
        /// 报表创建、数据加载线程
        /// </summary>
        private BackgroundWorker bwProcess;

        /// <summary>
        /// 当报表窗体关闭时，通知主窗体将生产数据菜单按钮设定为Enbled状态
        /// </summary>
        public Action OnClosedClick = null;

        /// <summary>
        /// Stores the list by reference and marks the form visible. No chart work happens until the
        /// Load event starts the worker.
        /// </summary>
        public FrmProductionReportChart(List<ProductionReportModel> reportModels)
        {
            InitializeComponent();

            // The logger is created before anything else can log through it. The catch blocks
            // still use _logger? in case an error happens first.
            _logger = LoggerFactory.Instance.CreateLogger<FrmProductionReportChart>();

            // IsVisible is static and is set as soon as an instance is built, even before it is
            // shown. FormClosing clears it again.
            IsVisible = true;
            _reportsModels = reportModels;

            //获取当前窗体对应语言字符串
            this.Text = GlobalInternationalizationManager.Language.Get("garretor.dispenser.reports", "FrmProductionReportChart", "Title");
        }

        /// <summary>
        /// Starts the first drawing only when no other run is pending. IsComplete is static, so a
        /// run started by another instance that has not completed also blocks this one.
        /// </summary>
        private void FrmProcessDataChart_Load(object sender,EventArgs e)
        {
            try
            {
                if (IsComplete)
                {
                    // The flag is cleared before RunWorkerAsync so that a second Load or ReLoad
                    // arriving in between sees the run as busy.
                    IsComplete = false;
                    bwProcess.RunWorkerAsync();
                }
                else
                {
                    // Reached while a previous run has not completed. Nothing is redrawn, and the
                    // user only gets a localized notice.
                    this.ShowMsg(GlobalInternationalizationManager.Language.Get("garretor.dispenser.reports", "FrmProductionReportChart", "MessageWarning1", "Message"), GlobalInternationalizationManager.Language.Get("garretor.dispenser.reports", "FrmProductionReportChart", "MessageWarning1", "Title"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion 窗体通用方法

        #region 生产报表操作
        /// <summary>
        /// Redraws with new data, using the same IsComplete gate as Load. A null argument keeps the
        /// list already held, so passing null just repaints the current data.
        /// </summary>
        public void FrmProcessDataChart_ReLoad(List<ProductionReportModel> reportModels)
        {
            try
            {
                if (IsComplete)
                {
                    IsComplete = false;
                    if (reportModels != null)
                        _reportsModels = reportModels;
                    bwProcess.RunWorkerAsync();
                }
                else
                {
                    this.ShowMsg(GlobalInternationalizationManager.Language.Get("garretor.dispenser.reports", "FrmProductionReportChart", "MessageWarning1", "Message"), GlobalInternationalizationManager.Language.Get("garretor.dispenser.reports", "FrmProductionReportChart", "MessageWarning1", "Title"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs on a worker thread. The try block only covers queuing the drawing, because the
        /// queued work itself runs later on the UI thread.
        /// </summary>
        private void bwProcess_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The sender is cast back to the worker so it can be passed on. The drawing code
                // does not read it.
                LoadDataListAsync(sender as BackgroundWorker);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void bwProcess_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Lets the next Load or ReLoad proceed. This fires once DoWork returns, which happens as
        /// soon as the drawing has been queued through BeginInvoke.
        /// </summary>
        private void bwProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsComplete = true;
        }

        /// <summary>
        /// Chart controls must be touched on the UI thread, so all chart work is wrapped in one
        /// BeginInvoke delegate. Within it the chart is resized, emptied, and rebuilt in a fixed
        /// order, and the elapsed time is logged.
        /// </summary>
        private void LoadDataListAsync(BackgroundWorker backWorker)
        {
            try
            {
                //初始化&综合稼动率&UOH 趋势图数据
                this.BeginInvoke(() =>
                {
                    Stopwatch stopWatch = new Stopwatch();
                    stopWatch.Start();

                    //根据数据情况动态调整图表宽度
                    chartReport.Width = _reportsModels.Count * 30;
                    // Each report row gets 30 px, with the 610 px panel width as the minimum. For
                    // example, 50 rows give 1500 px, which the AutoScroll panel lets the user
                    // scroll, while 10 rows give 300 px, raised to 610.
                    if (chartReport.Width < 610)
                        chartReport.Width = 610;

                    //重置数据
                    chartReport.ChartAreas.Clear();
                    // Clearing also removes the designer's ChartArea1 and Series1 to Series3. This
                    // leaves the two areas and two legends added next at indexes 0 and 1, which
                    // the styling code relies on.
                    chartReport.Series.Clear();
                    chartReport.Legends.Clear();
                    chartReport.Titles.Clear();

                    //双缓冲
                    chartReport.SetDoubleBuffered(true);

                    //共线率趋势图
                    SetLinkWaitChart(_reportsModels);

                    //UOH趋势图
                    SetProcessDataChart(_reportsModels);

                    // The logged time covers resizing, clearing and both chart builders, measured
                    // on the UI thread.
                    stopWatch.Stop();
                    _logger.LogInformation($"绘制图表耗时：{stopWatch.ElapsedMilliseconds} ms");
                });
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Must run first, because it creates the "LinkWait" area that later gets index 0.
        /// SetProcessDataChart also docks its legend to this area by name.
        /// </summary>
        private void SetLinkWaitChart(List<ProductionReportModel> models)
        {
            try
            {
                chartReport.ChartAreas.Add(new ChartArea("LinkWait")
                {
                    Area3DStyle = new ChartArea3DStyle
                    {
                        Enable3D = true,
                        IsClustered = true,
                    },
                    AxisX = new Axis { Interval = 2, TitleAlignment = StringAlignment.Near, Enabled = AxisEnabled.False }
                });

                // The label angle is set through the area name because the Axis object passed in
                // the initializer is the one held by the area.
                chartReport.ChartAreas["LinkWait"].AxisX.LabelStyle.Angle = 60;

                //稼动率
                chartReport.Series.Add(new Series("ActivationRate")
                {
                    ChartArea = "LinkWait",
                    ChartType = SeriesChartType.Line,
                    IsValueShownAsLabel = false,
                    IsXValueIndexed = true,
                    Color = Color.Goldenrod,
                    LegendText = GlobalInternationalizationManager.Language.Get("garretor.dispenser.reports", "FrmProductionReportChart", "chartReport", "ActivationRateLegendText"),//"稼动率"
                    BorderWidth = 2
                });

                //上游等待
                chartReport.Series.Add(new Series("UpstreamLinkWait")
                {
                    ChartArea = "LinkWait",
                    ChartType = SeriesChartType.Column,
                    IsValueShownAsLabel = false,
                    IsXValueIndexed = true,
                    Color = Color.MediumSeaGreen,
                    LegendText = GlobalInternationalizationManager.Language.Get("garretor.dispenser.reports", "FrmProductionReportChart", "chartReport", "UpstreamLinkWaitLegendText")//"上游共线等待"
                });

                //下游等待
                chartReport.Series.Add(new Series("DownstreamLinkWait")
                {
                    ChartArea = "LinkWait",
                    ChartType = SeriesChartType.Column,
                    IsValueShownAsLabel = false,
                    IsXValueIndexed = true,
                    Color = Color.CornflowerBlue,
                    LegendText = GlobalInternationalizationManager.Language.Get("garretor.dispenser.reports", "FrmProductionReportChart", "chartReport", "DownstreamLinkWaitLegendText")//"下游共线等待"
                });

                // The legend sits above the "LinkWait" area and outside its plot region, listing
                // the three series added just before.
                chartReport.Legends.Add(new Legend("ColumnLegends1")
                {
                    DockedToChartArea = "LinkWait",
                    HeaderSeparator = LegendSeparatorStyle.ThickLine,
                    Docking = Docking.Top,
                    IsDockedInsideChartArea = false,
                });

                // Adds one point per row to each of the three series, with the same category
                // label. The label is month-day from CurrentDate plus CurrentTime padded to two
                // digits, for example "06-03-07". Wait times are shown as minutes rounded to 2
                // places, so 90 seconds becomes 1.5.
                models.ForEach(model =>
                {
                    //上游等待
                    chartReport.Series["UpstreamLinkWait"].Points.AddXY(string.Format("{0:MM-dd}-{1:D2}", model.CurrentDate, model.CurrentTime), Math.Round(model.UpStreamWait.TotalMinutes, 2));
                    //下游等待
                    chartReport.Series["DownstreamLinkWait"].Points.AddXY(string.Format("{0:MM-dd}-{1:D2}", model.CurrentDate, model.CurrentTime), Math.Round(model.DownStreamWait.TotalMinutes, 2));
                    //稼动率
                    chartReport.Series["ActivationRate"].Points.AddXY(string.Format("{0:MM-dd}-{1:D2}", model.CurrentDate, model.CurrentTime), model.Efficency);

                    // Labels are switched on per point only for non-zero waits, so zero columns
                    // carry no "0" label. Points.Last() is the point added just above.
                    if (model.UpStreamWait > TimeSpan.Zero)
                        chartReport.Series["UpstreamLinkWait"].Points.Last().IsValueShownAsLabel = true;
                    if (model.DownStreamWait > TimeSpan.Zero)
                        chartReport.Series["DownstreamLinkWait"].Points.Last().IsValueShownAsLabel = true;
                });

                //调整显示风格
                chartReport.Legends[0].ForeColor = Theme.CurrentTheme.FormForeColor;
                // Index 0 refers to ColumnLegends1 and the "LinkWait" area because the chart was
                // cleared before they were added. Colors follow the current theme so the text
                // stays readable on the form background.
                chartReport.Legends[0].BackColor = Color.Transparent;
                chartReport.ChartAreas[0].AxisX.TitleForeColor = Theme.CurrentTheme.FormForeColor;
                chartReport.ChartAreas[0].AxisX.LabelStyle.ForeColor = Theme.CurrentTheme.FormForeColor;
                chartReport.ChartAreas[0].AxisY.LabelStyle.ForeColor = Theme.CurrentTheme.FormForeColor;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds the "ProcessData" area as the second area and fills the OK and NG stacked columns.
        /// Each row stacks its NG count on top of its OK count.
        /// </summary>
        private void SetProcessDataChart(List<ProductionReportModel> models)
        {
            try
            {
                chartReport.ChartAreas.Add(new ChartArea("ProcessData")
                {
                    Area3DStyle = new ChartArea3DStyle { Enable3D = true },
                    AxisX = new Axis { Interval = 2, TitleAlignment = StringAlignment.Near }
                });

                // Index 1 assumes "LinkWait" was added first. If SetLinkWaitChart failed before
                // adding its area, this line throws, and the catch below logs the error and leaves
                // the area without series.
                chartReport.ChartAreas[1].AxisX.LabelStyle.Angle = 90;

                //UOH OK
                chartReport.Series.Add(new Series("OKSeries")
                {
                    ChartArea = "ProcessData",
                    ChartType = SeriesChartType.StackedColumn,
                    IsValueShownAsLabel = false,
                    IsXValueIndexed = true,
                    Color = Color.MediumSeaGreen,
                    LegendText = GlobalInternationalizationManager.Language.Get("garretor.dispenser.reports", "FrmProductionReportChart", "chartReport", "OKSeriesLegendText"),//"OK数"
                    CustomProperties = "DrawingStyle = Cylinder,LabelStyle = Outside" //柱状形圆柱，数值显示在柱子外面
                });

                //UOH NG
                chartReport.Series.Add(new Series("NGSeries")
                {
                    ChartArea = "ProcessData",
                    ChartType = SeriesChartType.StackedColumn,
                    IsValueShownAsLabel = false,
                    IsXValueIndexed = true,
                    Color = Color.Tomato,
                    LegendText = GlobalInternationalizationManager.Language.Get("garretor.dispenser.reports", "FrmProductionReportChart", "chartReport", "NGSeriesLegendText"),//"NG数"
                    CustomProperties = "DrawingStyle = Cylinder,LabelStyle = Outside" //柱状形圆柱，数值显示在柱子外面
                });

                // This legend is also docked to "LinkWait" rather than "ProcessData". Unlike
                // ColumnLegends1, it does not set IsDockedInsideChartArea.
                chartReport.Legends.Add(new Legend("ColumnLegends2")
                {
                    DockedToChartArea = "LinkWait",
                    HeaderSeparator = LegendSeparatorStyle.ThickLine,
                    Docking = Docking.Top,
                });

                // Uses the same label format as the "LinkWait" series, so both areas show matching
                // categories for each row.
                models.ForEach(model =>
                {
                    chartReport.Series["OKSeries"].Points.AddXY(string.Format("{0:MM-dd}-{1:D2}", model.CurrentDate, model.CurrentTime), model.ResultOK);
                    chartReport.Series["NGSeries"].Points.AddXY(string.Format("{0:MM-dd}-{1:D2}", model.CurrentDate, model.CurrentTime), model.ResultNG);

                    // As with the wait columns, only non-zero OK or NG counts get a value label,
                    // placed outside the column by CustomProperties.
                    if (model.ResultOK > 0)
                        chartReport.Series["OKSeries"].Points.Last().IsValueShownAsLabel = true;
                    if (model.ResultNG > 0)
                        chartReport.Series["NGSeries"].Points.Last().IsValueShownAsLabel = true;
                });

                //调整显示风格
                chartReport.Legends[1].ForeColor = Theme.CurrentTheme.FormForeColor;
                // Legends[1] and ChartAreas[1] are the ones added in this method, given the
                // cleared chart and the call order.
                chartReport.Legends[1].BackColor = Color.Transparent;
                chartReport.ChartAreas[1].AxisX.TitleForeColor = Theme.CurrentTheme.FormForeColor;
                chartReport.ChartAreas[1].AxisX.LabelStyle.ForeColor = Theme.CurrentTheme.FormForeColor;
                chartReport.ChartAreas[1].AxisY.LabelStyle.ForeColor = Theme.CurrentTheme.FormForeColor;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion 生产报表操作

        #region 窗体关闭操作
        /// <summary>
        /// Requests cancellation, resets both static flags so a new instance can load, then calls
        /// OnClosedClick. The order keeps IsComplete reset even if the callback throws.
        /// </summary>
        private void FrmProductionReportChart_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                bwProcess.CancelAsync();
                IsVisible = false;
                IsComplete = true;
                OnClosedClick?.Invoke();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion 窗体关闭操作
    }
}
