/*
 * Builds an hour-by-hour production report for a chosen time range and binds it to DgvMain through
 * _dataList. The header pickers set the range, and four queries feed one loop that emits a row per
 * whole hour plus a final Total row: UPH records (falling back to per-process results), link-wait
 * pieces split at whole hours, and equipment status intervals. The search button, the paging
 * control and delayed reloads from IProcessUPHManager events all reach LoadReportListAsync.
 * BtnChart builds a similar list without a Total row and hands it to a chart window. _loading and
 * _waiting, guarded by lockObj, keep reload requests from piling up while a load is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using FreeSql.Internal;
using Garretor.Dispenser.Comparator.LinkWait;
using Garretor.Dispenser.Entities.LinkWaits;
using Garretor.Dispenser.Extensions;
using Garretor.Dispenser.Managers.ProcessUPHs;
using Garretor.Dispenser.UI.Forms.ProcessDatas;
using Garretor.Dispenser.UI.UserControls.Pages;
using Garretor.Logging;
using Garretor.Windows;
using Garretor.Windows.Forms;
using Microsoft.Extensions.Logging;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace Garretor.Dispenser.UI.UserControls.Reports
{
    /// <summary>
    /// 生产报表
    /// </summary>
    public partial class UcProductionReportBackup : ThemeUserControl
    {
        /// <summary>
        /// 日志管理
        /// </summary>
        private ILogger _logger;
        /// <summary>
        /// Report分页信息
        /// </summary>
        private readonly Entities.Pages.ReportPageModel _reportPageModel;
        /// <summary>
        /// ReportPage控件
        /// </summary>
        private readonly UcReportPage _ucReportPage;
        /// <summary>
        /// 报表数据源
        /// </summary>
        private readonly BindingList<Entities.Reports.ProductionReportModel> _dataList =
            new BindingList<Entities.Reports.ProductionReportModel>();
        /// <summary>
        /// 工序效率管理器
        /// </summary>
        private readonly IProcessUPHManager _processUPHManager;
        /// <summary>
        /// 是否正在加载报表
        /// </summary>
        private bool _loading = false;
        /// <summary>
        /// 是否正在等待加载报表
        /// </summary>
        private bool _waiting = false;
        /// <summary>
        /// 个数字段线程同步锁
        /// </summary>
        private object lockObj = new object();
        /// <summary>
        /// 报表图表窗口
        /// </summary>
        private FrmProductionReportChart frmProductionReportChart;

        #region 生产报表

        /// <summary>
        /// 生产报表
        /// </summary>
        public UcProductionReportBackup()
        {
            // Creates the designer controls first, because every step below configures them.
            InitializeComponent();

            try
            {
                // All runtime setup, including assignment of the readonly fields, happens only
                // inside this branch.
                if (!DesignMode)
                {
                    // These styles cut flicker when the control is resized or repainted.
                    this.SetStyle(ControlStyles.ResizeRedraw |
                                  ControlStyles.AllPaintingInWmPaint |
                                  ControlStyles.OptimizedDoubleBuffer, true);// 开启双缓冲
                    this.UpdateStyles();

                    // Removes the blank new-row line so that the grid shows only the report rows
                    // held in _dataList.
                    DgvMain.AllowUserToAddRows = false;
                    // Only the designer columns appear, and each one is filled through its
                    // DataPropertyName, such as "ResultOK" or "Efficency".
                    DgvMain.AutoGenerateColumns = false;
                    // Later loads rebuild _dataList itself and call ResetBindings, so this binding
                    // is never replaced.
                    DgvMain.DataSource = _dataList;
                    DgvMain.SetDoubleBuffered(true);

                    // The log category is UcProductionReport, not this class's own name.
                    _logger = LoggerFactory.Instance.CreateLogger<UcProductionReport>();

                    _reportPageModel = new Entities.Pages.ReportPageModel();
                    // The manager is looked up by name, and its refresh events are subscribed and
                    // unsubscribed in OnVisibleChanged.
                    _processUPHManager =
                        GlobalManager.Instance.GetManager<IProcessUPHManager>(
                            "ProcessUPHManager");//效率管理器

                    tlpHeader.SetDoubleBuffered(true);

                    // The designer wires only BtnChart's Click, so the Load and search handlers
                    // are attached here.
                    Load += UcProductionReport_Load;
                    BtnSearch.Click += BtnSearch_ClickAsync;

                    // The paging control calls LoadReportListAsync when the page changes. The page
                    // model created above is replaced by the control's own model, so both share one
                    // state.
                    _ucReportPage = new UcReportPage(LoadReportListAsync) {Dock = DockStyle.Fill};
                    _reportPageModel = _ucReportPage.ReportPageModel;
                    // Fills the docked footer panel with the paging control.
                    panelFooter.Controls.Add(_ucReportPage);
                }
            }
            catch (Exception ex)
            {
                // _logger can still be null when the failure happens before it is created, so it
                // is called with ?.
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 生产报表加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UcProductionReport_Load(object sender, EventArgs e)
        {
            try
            {
                if (!DesignMode)
                {
                    // Each list item shows its Key and stores its Value, which
                    // CbbWork_SelectedIndexChanged reads as an int.
                    CbbWork.DisplayMember = "Key";
                    CbbWork.ValueMember = "Value";
                    // Fills the shift choices from the WorkType enum as number/description pairs.
                    CbbWork.DataSource = EnumExtension.ToNumDescList<Enums.WorkType, int>();
                    // The handler is attached only after DataSource is set, so the selection
                    // change caused by binding does not fire it. The explicit call below then sets
                    // the pickers once for the initial selection.
                    CbbWork.SelectedIndexChanged += CbbWork_SelectedIndexChanged;

                    CbbWork_SelectedIndexChanged(null, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <inheritdoc />
        protected override void OnVisibleChanged(EventArgs e)
        {
            try
            {
                // The base call comes first so that Visible already holds its new value when it is
                // tested.
                base.OnVisibleChanged(e);

                if (Visible)
                {
                    // The manager events are subscribed only while the control is shown, so a
                    // hidden report neither patches rows nor schedules reloads. Each visibility
                    // change adds or removes one subscription, which keeps the count balanced.
                    _processUPHManager.OnHourUPHRefresh += ProcessUPHManager_OnHourUPHRefresh;
                    _processUPHManager.OnBatchUPHRefresh += ProcessUPHManager_OnClearRefresh;
                    _processUPHManager.OnProcessUPHRefresh += ProcessUPHManager_OnClearRefresh;

                    // Both buttons are re-enabled on every show. This also recovers BtnChart if it
                    // was left disabled by an open chart window.
                    BtnSearch.Enabled = true;
                    BtnChart.Enabled = true;
                }
                else
                {
                    _processUPHManager.OnHourUPHRefresh -= ProcessUPHManager_OnHourUPHRefresh;
                    _processUPHManager.OnBatchUPHRefresh -= ProcessUPHManager_OnClearRefresh;
                    _processUPHManager.OnProcessUPHRefresh -= ProcessUPHManager_OnClearRefresh;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 效率清除刷新
        /// </summary>
        private void ProcessUPHManager_OnClearRefresh(object sender, Tuple<int, int> e)
        {
            try
            {
                // A reload is triggered only when the two counts add up to zero or less, which the
                // code treats as a counter being cleared. For example, (0,0) schedules a reload
                // and (5,1) does not. The handle must exist because the reload later posts to the
                // grid with BeginInvoke.
                if (IsHandleCreated && (e.Item1 + e.Item2) <= 0)
                {
                    ReloadOnce();
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 早晚班选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CbbWork_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when nothing is selected, and the pickers are left unchanged
                // in that case.
                if (CbbWork.SelectedIndex > -1)
                {
                    int workType = Convert.ToInt32(CbbWork.SelectedValue);
                    // Each configured shift time gets ":00" appended before parsing, so it is read
                    // as hours and minutes. A value that does not parse falls back to 07:00 or
                    // 19:00.
                    var work = GlobalManager.Instance.DispConfig.Work;

                    DateTime now = DateTime.Now;
                    DateTime dayWorkStartTime,
                        dayWorkEndTime,
                        nightWorkStartTime,
                        nightWorkEndTime;

                    // The day shift is computed for today, from today's start time to today's end
                    // time.
                    if (DateTime.TryParse($"{now:yyyy-MM-dd} {work.DayWork.StartTime}:00", out var dwsTime))
                    {
                        dayWorkStartTime = dwsTime;
                    }
                    else
                    {
                        dayWorkStartTime = DateTime.Parse($"{now:yyyy-MM-dd} 07:00:00");
                    }

                    if (DateTime.TryParse($"{now:yyyy-MM-dd} {work.DayWork.EndTime}:00", out var dweTime))
                    {
                        dayWorkEndTime = dweTime;
                    }
                    else
                    {
                        dayWorkEndTime = DateTime.Parse($"{now:yyyy-MM-dd} 19:00:00");
                    }

                    // The night shift starts yesterday and ends today. With the default times and
                    // the clock at 02:00, this gives yesterday 19:00 to today 07:00.
                    if (DateTime.TryParse($"{now.AddDays(-1):yyyy-MM-dd} {work.NightWork.StartTime}:00", out var nwsTime))
                    {
                        nightWorkStartTime = nwsTime;
                    }
                    else
                    {
                        nightWorkStartTime = DateTime.Parse($"{now.AddDays(-1):yyyy-MM-dd} 19:00:00");
                    }
                    if (DateTime.TryParse($"{now:yyyy-MM-dd} {work.NightWork.EndTime}:00", out var nweTime))
                    {
                        nightWorkEndTime = nweTime;
                    }
                    else
                    {
                        nightWorkEndTime = DateTime.Parse($"{now:yyyy-MM-dd} 07:00:00");
                    }

                    // An explicit day or night choice uses the window computed above, even when
                    // the current time falls outside it.
                    if (workType == (int)Enums.WorkType.DayWork)
                    {
                        SetDtpDateTime(dayWorkStartTime, dayWorkEndTime);
                    }
                    else if (workType == (int)Enums.WorkType.NightWork)
                    {
                        SetDtpDateTime(nightWorkStartTime, nightWorkEndTime);
                    }
                    else
                    {
                        // Any other choice picks the shift the current time falls in: day if
                        // inside the day window, otherwise night, tonight's once the day is over.
                        if (now >= dayWorkStartTime && now <= dayWorkEndTime)
                        {
                            SetDtpDateTime(dayWorkStartTime, dayWorkEndTime);
                        }
                        else if (now > dayWorkEndTime)
                        {
                            // With the default times and the clock at 21:00, now is past 19:00, so
                            // the night window moves one day ahead: today 19:00 to tomorrow 07:00.
                            SetDtpDateTime(nightWorkStartTime.AddDays(1), nightWorkEndTime.AddDays(1));
                        }
                        else
                        {
                            // Before the day shift starts, for example at 05:00, the night window
                            // that began yesterday evening is still in effect.
                            SetDtpDateTime(nightWorkStartTime, nightWorkEndTime);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 根据早晚班设置时间
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        private void SetDtpDateTime(DateTime startTime, DateTime endTime)
        {
            try
            {
                // Each date picker and its paired time picker receive the same full DateTime.
                // Later code joins the date part of one with the time part of the other. An
                // exception from a value outside the picker's allowed range is logged by the catch
                // below.
                dtpStartDate.Value = startTime;
                dtpEndDate.Value = endTime;
                dtpStartTime.Value = startTime;
                dtpEndTime.Value = endTime;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BtnSearch_ClickAsync(object sender, EventArgs e)
        {
            try
            {
                // Copies the range into the page model that the paging control shares, so a later
                // page change reloads the same range.
                _reportPageModel.StartDate = dtpStartDate.Value;
                _reportPageModel.EndDate = dtpEndDate.Value;
                _reportPageModel.StartTime = dtpStartTime.Value;
                _reportPageModel.EndTime = dtpEndTime.Value;

                // The query start is built from the date part of dtpStartDate and the HH:mm:ss
                // part of dtpStartTime, joined as text and parsed back. The end is built the same
                // way from the two end pickers.
                DateTime startTime = DateTime.Parse($"{dtpStartDate.Value:yyyy-MM-dd} {dtpStartTime.Value:HH:mm:ss}");
                DateTime endTime = DateTime.Parse($"{dtpEndDate.Value:yyyy-MM-dd} {dtpEndTime.Value:HH:mm:ss}");

                if (startTime > endTime)
                {
                    this.ShowMsg("开始时间大于结束时间！", "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Only a range longer than 24 hours asks for confirmation. A range of exactly one
                // day goes ahead without a prompt.
                if ((endTime - startTime).TotalDays > 1)
                {
                    if (this.ShowMsg("查询时间大于1天，可能需要等待较长时间！是否继续？", "提示", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // The button stays disabled while the load runs and is re-enabled in the finally
                // block, including on every early return above.
                BtnSearch.Enabled = false;
                // While a delayed reload from ReloadOnce is pending, the click starts no load of
                // its own. That pending reload reads the pickers when it runs.
                if (!IsWaiting)
                {
                    _logger.LogInformation(
                        $"生产统计查询:{startTime:yyyy-MM-dd HH:mm:ss} ~ {endTime:yyyy-MM-dd HH:mm:ss}");

                    // A new search always starts on the first page, which makes the row numbering
                    // start at 1 again.
                    _reportPageModel.PageIndex = 1;
                    await LoadAsync();//异步调用
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                BtnSearch.Enabled = true;
            }
        }

        /// <summary>
        /// 图表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BtnChart_Click(object sender, EventArgs e)
        {
            try
            {
                // Repeats the range checks made by BtnSearch, because the chart uses the pickers
                // directly instead of the page model.
                DateTime startTime = DateTime.Parse($"{dtpStartDate.Value:yyyy-MM-dd} {dtpStartTime.Value:HH:mm:ss}");
                DateTime endTime = DateTime.Parse($"{dtpEndDate.Value:yyyy-MM-dd} {dtpEndTime.Value:HH:mm:ss}");

                if (startTime > endTime)
                {
                    this.ShowMsg("开始时间大于结束时间！图表生成失败！", "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if ((endTime - startTime).TotalDays > 1)
                {
                    if (this.ShowMsg("查询时间大于1天，可能需要等待较长时间！是否继续？", "提示", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                _logger.LogInformation(
                    $"生产统计图表:{startTime:yyyy-MM-dd HH:mm:ss} ~ {endTime:yyyy-MM-dd HH:mm:ss}");

                Stopwatch sw = new Stopwatch();
                sw.Start();//计时开始
                // BtnChart stays disabled until the chart window raises OnClosedClick, or until
                // the build returns null.
                BtnChart.Enabled = false;
                this.SetCursor(Cursors.WaitCursor);

                // The page index is reset because LoadChartListAsync numbers its rows from
                // _reportPageModel.PreviousCount.
                _reportPageModel.PageIndex = 1;
                // The list is built on a thread-pool thread. The continuation then posts back to
                // the control's thread to open or refresh the window.
                await Task.Run(async () =>
                {
                    await LoadChartListAsync().ContinueWith(task =>
                    {
                        // task.Result does not throw here in normal use, because
                        // LoadChartListAsync catches its own exceptions and returns null instead.
                        this.BeginInvoke(() =>
                        {
                            // A null result means the range was invalid or building failed, and a
                            // message has already been shown: BtnChart comes back at once.
                            if (task.Result != null)
                            {
                                // IsVisible is read from the form type, and when it is true the
                                // window held in frmProductionReportChart is refilled instead of a
                                // second window being opened.
                                if (FrmProductionReportChart.IsVisible)
                                {
                                    frmProductionReportChart.FrmProcessDataChart_ReLoad(task.Result);
                                }
                                else
                                {
                                    frmProductionReportChart = new FrmProductionReportChart(task.Result);
                                    frmProductionReportChart.OnClosedClick += new Action(() =>
                                    {
                                        // Closing the window re-enables BtnChart through the
                                        // button's own thread.
                                        this.BtnChart.BeginInvoke(() => { this.BtnChart.Enabled = true; });
                                    });
                                    // The chart window is shown as owned by the form that hosts
                                    // this control.
                                    frmProductionReportChart.Show(this.ParentForm);
                                }
                            }
                            else this.BtnChart.Enabled = true;
                        });
                    });
                });

                // The await ends once the window work has been posted, so the logged time covers
                // building the list but not showing the window.
                sw.Stop();//计时结束
                _logger.LogInformation($"本次生产数据模块图表生成共耗时：{sw.ElapsedMilliseconds} ms");
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                // The wait cursor is cleared on every path, including the early returns.
                this.SetCursor(Cursors.Default);
            }
        }

        /// <summary>
        /// 加载报表数据异步方法
        /// </summary>
        public async Task LoadAsync()
        {
            // The whole report load runs on a thread-pool thread. Only this await drops the
            // context, so the caller's own await still resumes in its own context.
            await Task.Run(async () =>
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();//计时开始
                // The stopwatch measures the queries and the row building, but not the grid
                // refresh that LoadReportListAsync posts with BeginInvoke.
                await LoadReportListAsync();//异步调用
                sw.Stop();//计时结束
                _logger.LogInformation($"本次生产数据模块查询共耗时：{sw.ElapsedMilliseconds} ms");
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// 加载报表列表
        /// </summary>
        public async Task LoadReportListAsync()
        {
            try
            {
                // The cursor is reset, and IsLoading is cleared, in the finally block on every
                // path.
                this.SetCursor(Cursors.WaitCursor);
                // Marks a load as running and clears any pending wait. A ReloadOnce task that is
                // still waiting will then see IsWaiting false and skip its own load.
                StartLoad();

                // The page model is refreshed here too, because the paging control calls this
                // method directly when the page changes.
                _reportPageModel.StartDate = dtpStartDate.Value;
                _reportPageModel.EndDate = dtpEndDate.Value;
                _reportPageModel.StartTime = dtpStartTime.Value;
                _reportPageModel.EndTime = dtpEndTime.Value;

                DateTime startTime = DateTime.Parse($"{dtpStartDate.Value:yyyy-MM-dd} {dtpStartTime.Value:HH:mm:ss}");
                DateTime endTime = DateTime.Parse($"{dtpEndDate.Value:yyyy-MM-dd} {dtpEndTime.Value:HH:mm:ss}");
                // An inverted range returns early. The finally block still clears the loading
                // flag.
                if (startTime > endTime)
                {
                    this.ShowMsg("开始时间大于结束时间！", "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The picker values are used only for the check above. The data is queried with
                // the page model's StartDateTime and EndDateTime.
                startTime = _reportPageModel.StartDateTime;
                endTime = _reportPageModel.EndDateTime;

                // UPH records are preferred. Per-process results are aggregated only when the UPH
                // query returns nothing, including when it fails and returns an empty list.
                var processDataList = GetProcessUPHList(startTime, endTime);//良率数据集合
                if (processDataList.Count <= 0)
                    processDataList = GetProcessDataList(startTime, endTime);//良率数据集合
                var linkWaitList = GetLinkWaitList(startTime, endTime); //等待数据集合
                var eqpStatusList = GetEQPStatusList(startTime, endTime);//机台状态数据集合

                List<Entities.Reports.ProductionReportModel> newData = new List<Entities.Reports.ProductionReportModel>();
                //重新生成数据集合
                int pCount = _reportPageModel.PreviousCount;//前几行序号
                // Row numbers continue across pages: pCount is added to the running counter n,
                // which starts at 1.
                int n = 1;
                // The first row starts at the whole hour that contains the start time. A range
                // from 08:30 to 10:15 gives rows for 08, 09 and 10, because the loop runs while dt
                // is before endTime.
                DateTime intStartTime = DateTime.Parse($"{startTime:yyyy-MM-dd HH}:00:00");
                for (DateTime dt = intStartTime; dt < endTime; dt = dt.AddHours(1))
                {
                    string iDate = dt.ToString("yyyy-MM-dd");
                    // Formats the hour as two digits, such as "08", to match the hour text that
                    // strftime('%H') produces in the queries.
                    string iHour = $"{dt.Hour:#00}";
                    DateTime sTime = DateTime.Parse($"{dt:yyyy-MM-dd HH}:00:00");
                    DateTime eTime = DateTime.Parse($"{dt.AddHours(1):yyyy-MM-dd HH}:00:00");

                    // Counts only the wait pieces that lie wholly inside this hour.
                    // GetLinkWaitList has already cut waits at whole hours.
                    var upStreamList = linkWaitList.UpStreamList.Where(w =>
                        w.WaitStartTime >= sTime && w.WaitEndTime <= eTime).ToList();//该时间段上游等待数据
                    var downStreamList = linkWaitList.DownStreamList.Where(w =>
                        w.WaitStartTime >= sTime && w.WaitEndTime <= eTime).ToList();//该时间段下游等待数据

                    // Sum over nullable doubles skips nulls and returns 0 for an empty list, so
                    // .Value always has a value here. The cast to long drops fractions of a
                    // millisecond.
                    TimeSpan upStreamTime =
                        TimeSpan.FromMilliseconds((long)upStreamList.Sum(s => s.DurationTimeSpan?.TotalMilliseconds)
                            .Value); //上游等待时间和
                    TimeSpan downStreamTime =
                        TimeSpan.FromMilliseconds((long)downStreamList.Sum(s => s.DurationTimeSpan?.TotalMilliseconds)
                            .Value);//下游等待时间和

                    // Status intervals are counted only when they lie wholly inside the hour.
                    var idleList = eqpStatusList.Where(w => w.Status.Equals(Enums.EQPStatusType.Idle) && w.StartTime >= sTime && w.EndTime <= eTime).ToList();//该时间段获取待机列表
                    var runList = eqpStatusList.Where(w => w.Status.Equals(Enums.EQPStatusType.Running) && w.StartTime >= sTime && w.EndTime <= eTime).ToList();//该时间段获取运行列表
                    TimeSpan idleTime = TimeSpan.FromMilliseconds((long)idleList.Sum(s => s.DurationTimeSpan.TotalMilliseconds));//该时间段待机时间和
                    TimeSpan runningTime = TimeSpan.FromMilliseconds((long)runList.Sum(s => s.DurationTimeSpan.TotalMilliseconds));//该时间段运行时间和
                    // This is the part of the hour inside the range covered by neither Running nor
                    // Idle. The report shows it in the "本机待机" column, and running + idle goes in
                    // the "运行时间" column. Example: running 40 min and idle 15 min give 5 min here and
                    // 55 min running. Efficiency is then 55 / (5 + 55) = 91.67.
                    TimeSpan errorTime = (eTime < endTime ? eTime : endTime) - (sTime > startTime ? sTime : startTime) - runningTime - idleTime;//该时间段报错时间和

                    // Rows are matched to query results by date text and hour text. Only the first
                    // match is used, so when several UPH records share an hour, the rest are
                    // ignored.
                    var item = processDataList.FirstOrDefault(f =>
                        !string.IsNullOrEmpty(f.CurrentDate) && !string.IsNullOrEmpty(f.CurrentTime) &&
                        f.CurrentDate.Equals(iDate) && f.CurrentTime.Equals(iHour));
                    if (item == null)
                    {
                        // An hour with no production still gets a row, with zero OK and NG counts
                        // and a yield of 0, but with its wait and status times filled in.
                        newData.Add(new Entities.Reports.ProductionReportModel()
                        {
                            RowNum = pCount + n++,
                            CurrentDate = dt.ToString("yyyy-MM-dd"),
                            CurrentTime = iHour,
                            ResultOK = 0,
                            ResultNG = 0,
                            Yield = 0,
                            UpStreamWait = upStreamTime,
                            DownStreamWait = downStreamTime,
                            IdleTime = errorTime,
                            RunningTime = runningTime + idleTime,
                            Efficency = GetEfficency(errorTime, runningTime + idleTime)
                        });
                    }
                    else
                    {
                        // The queried object itself becomes the grid row, and this code changes
                        // its fields in place.
                        item.RowNum = pCount + n++;
                        item.Yield = GetYield(item.ResultOK, item.ResultNG);
                        item.UpStreamWait = upStreamTime;
                        item.DownStreamWait = downStreamTime;
                        item.IdleTime = errorTime;
                        item.RunningTime = runningTime + idleTime;
                        item.Efficency = GetEfficency(errorTime, runningTime + idleTime);

                        newData.Add(item);
                    }
                }

                // Grouping on a constant gives exactly one group when there are rows and none when
                // newData is empty. In the empty case result is null and no Total row is added,
                // for example when the start and end fall on the same whole hour.
                var result = newData.GroupBy(s => 1).Select(g => new
                {
                    sumResultOK = g.Sum(s => s.ResultOK),
                    sumResultNG = g.Sum(s => s.ResultNG),
                    sumUpStreamTime = TimeSpan.FromMilliseconds((long)g.Sum(s => s.UpStreamWait.TotalMilliseconds)),
                    sumDownStreamTime = TimeSpan.FromMilliseconds((long)g.Sum(s => s.DownStreamWait.TotalMilliseconds)),
                    sumIdleTime = TimeSpan.FromMilliseconds((long)g.Sum(s => s.IdleTime.TotalMilliseconds)),
                    sumRunningTime = TimeSpan.FromMilliseconds((long)g.Sum(s => s.RunningTime.TotalMilliseconds))
                }).FirstOrDefault();

                if (result != null)
                {
                    // The Total row has no date and the hour text "Total".
                    // ProcessUPHManager_OnHourUPHRefresh finds it by that text and expects it to
                    // be the last row. Its yield and efficiency are computed from the sums, not
                    // averaged from the rows.
                    newData.Add(new Entities.Reports.ProductionReportModel()
                    {
                        CurrentDate = string.Empty,
                        CurrentTime = "Total",
                        ResultOK = result.sumResultOK,
                        ResultNG = result.sumResultNG,
                        Yield = GetYield(result.sumResultOK, result.sumResultNG),
                        UpStreamWait = result.sumUpStreamTime,
                        DownStreamWait = result.sumDownStreamTime,
                        IdleTime = result.sumIdleTime,
                        RunningTime = result.sumRunningTime,
                        Efficency = GetEfficency(result.sumIdleTime, result.sumRunningTime),
                    });
                }

                // This method runs on a pool thread when called through LoadAsync, so the bound
                // list is replaced on the grid's thread. BeginInvoke does not wait, so the paging
                // buttons may be updated before the rows appear.
                DgvMain.BeginInvoke(() =>
                {
                    _dataList.Clear();
                    newData.ForEach(x => _dataList.Add(x));
                    _dataList.ResetBindings();
                });

                await _ucReportPage.SetButtonEnable();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                // Clearing IsLoading ends the wait loop of any reload that ReloadOnce has queued.
                this.SetCursor(Cursors.Default);
                IsLoading = false;
            }
        }

        /// <summary>
        /// 加载图表数据异步方法
        /// </summary>
        public async Task<List<Entities.Reports.ProductionReportModel>> LoadChartListAsync()
        {
            try
            {
                // The range comes straight from the pickers, not from the page model, so paging
                // does not narrow what the chart shows.
                DateTime startTime = DateTime.Parse($"{dtpStartDate.Value:yyyy-MM-dd} {dtpStartTime.Value:HH:mm:ss}");
                DateTime endTime = DateTime.Parse($"{dtpEndDate.Value:yyyy-MM-dd} {dtpEndTime.Value:HH:mm:ss}");
                if (startTime > endTime)
                {
                    this.ShowMsg("开始时间大于结束时间！图表生成失败！", "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

                Stopwatch sw = new Stopwatch();
                sw.Start();//计时开始

                // Uses the same sources and the same per-hour matching as LoadReportListAsync. The
                // difference is in the rows: chart rows keep raw idle and running times and no
                // Total row is added.
                var processDataList = GetProcessUPHList(startTime, endTime);//良率数据集合
                if (processDataList.Count <= 0)
                    processDataList = GetProcessDataList(startTime, endTime);//良率数据集合
                var linkWaitList = GetLinkWaitList(startTime, endTime); //等待数据集合
                var eqpStatusList = GetEQPStatusList(startTime, endTime);//机台状态数据集合

                List<Entities.Reports.ProductionReportModel> chartList = new List<Entities.Reports.ProductionReportModel>();
                //重新生成数据集合
                int pCount = _reportPageModel.PreviousCount;//前几行序号
                // n is increased once at the end of each hour, which gives the same numbering as
                // the report rows.
                int n = 1;
                DateTime intStartTime = DateTime.Parse($"{startTime:yyyy-MM-dd HH}:00:00");
                for (DateTime dt = intStartTime; dt < endTime; dt = dt.AddHours(1))
                {
                    string iDate = dt.ToString("yyyy-MM-dd");
                    string iHour = $"{dt.Hour:00}";
                    DateTime sTime = DateTime.Parse($"{dt:yyyy-MM-dd HH}:00:00");
                    DateTime eTime = DateTime.Parse($"{dt.AddHours(1):yyyy-MM-dd HH}:00:00");

                    var upStreamList = linkWaitList.UpStreamList.Where(w => w.WaitStartTime >= sTime && w.WaitEndTime <= eTime).ToList();//该时间段上游等待数据
                    var downStreamList = linkWaitList.DownStreamList.Where(w => w.WaitStartTime >= sTime && w.WaitEndTime <= eTime).ToList();//该时间段下游等待数据

                    TimeSpan upStreamTime = TimeSpan.FromMilliseconds((long)upStreamList.Sum(s => s.DurationTimeSpan?.TotalMilliseconds).Value);//上游等待时间和
                    TimeSpan downStreamTime = TimeSpan.FromMilliseconds((long)downStreamList.Sum(s => s.DurationTimeSpan?.TotalMilliseconds).Value);//下游等待时间和

                    var idleList = eqpStatusList.Where(w => w.Status.Equals(Enums.EQPStatusType.Idle) && w.StartTime >= sTime && w.EndTime <= eTime).ToList();//该时间段获取待机列表
                    var runList = eqpStatusList.Where(w => w.Status.Equals(Enums.EQPStatusType.Running) && w.StartTime >= sTime && w.EndTime <= eTime).ToList();//该时间段获取运行列表
                    TimeSpan idleTime = TimeSpan.FromMilliseconds((long)idleList.Sum(s => s.DurationTimeSpan.TotalMilliseconds));//该时间段待机时间和
                    TimeSpan runningTime = TimeSpan.FromMilliseconds((long)runList.Sum(s => s.DurationTimeSpan.TotalMilliseconds));//该时间段运行时间和

                    var item = processDataList.FirstOrDefault(f => !string.IsNullOrEmpty(f.CurrentDate) && !string.IsNullOrEmpty(f.CurrentTime) && f.CurrentDate.Equals(iDate) && f.CurrentTime.Equals(iHour));
                    if (item == null)
                    {
                        // Unlike the report, IdleTime here is the summed Idle status time, not the
                        // uncovered remainder. Running 40 min with 15 min idle gives an efficiency
                        // of 40 / 55 = 72.73.
                        chartList.Add(new Entities.Reports.ProductionReportModel()
                        {
                            RowNum = pCount + n,
                            CurrentDate = dt.ToString("yyyy-MM-dd"),
                            CurrentTime = iHour,
                            ResultOK = 0,
                            ResultNG = 0,
                            Yield = 0,
                            UpStreamWait = upStreamTime,
                            DownStreamWait = downStreamTime,
                            IdleTime = idleTime,
                            RunningTime = runningTime,
                            Efficency = GetEfficency(idleTime, runningTime)
                        });
                    }
                    else
                    {
                        item.RowNum = pCount + n;
                        item.Yield = GetYield(item.ResultOK, item.ResultNG);
                        item.UpStreamWait = upStreamTime;
                        item.DownStreamWait = downStreamTime;
                        item.IdleTime = idleTime;
                        item.RunningTime = runningTime;
                        item.Efficency = GetEfficency(idleTime, runningTime);

                        chartList.Add(item);
                    }

                    n++;
                }

                // This method awaits nothing else. The completed task only keeps its async
                // signature.
                await Task.CompletedTask;

                sw.Stop();//计时结束
                _logger.LogInformation($"LoadChartListAsync:{sw.ElapsedMilliseconds}ms ，{chartList.Count}条记录。");

                return chartList;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
                // On failure the message is shown and null is returned. BtnChart_Click then
                // re-enables the button.
                this.ShowMsg($"图表生成失败！{ex.Message}", "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// 查询加工数据记录
        /// </summary>
        /// <returns></returns>
        private List<Entities.Reports.ProductionReportModel> GetProcessDataList(DateTime startTime, DateTime endTime)
        {
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();//计时开始

                StringBuilder sb = new StringBuilder();
                // Groups the records by the day and hour of CreationTime. ProcessResult 0 counts
                // as OK and 1 counts as NG, and any other value is counted in neither. The WHERE
                // clause keeps only processes that both started and ended within the range.
                sb.Append("SELECT strftime('%Y-%m-%d',CreationTime) AS CurrentDate,strftime('%H',CreationTime) AS CurrentHour,")
                    .Append("sum(case when ProcessResult=0 then 1 else 0 end) AS ResultOK,")
                     .Append("sum(case when ProcessResult=1 then 1 else 0 end) AS ResultNG ")
                    .Append("FROM ProcessDataEntity ")
                    .Append("WHERE ProcessStartTime >= @StartTime AND ProcessEndTime <= @EndTime GROUP BY CurrentDate,CurrentHour");

                // The named parameters are bound from the anonymous object, and the selected
                // columns are mapped onto report models.
                List<Entities.Reports.ProductionReportModel>list =
                 GlobalManager.Instance.FreeSql.Select<Entities.ProcessDatas.ProcessDataEntity>()
                                .WithSql(sb.ToString(), new { StartTime = startTime, EndTime = endTime })
                                .ToList<Entities.Reports.ProductionReportModel>("CurrentDate,CurrentHour,ResultOK,ResultNG");

                sw.Stop();//计时结束
                _logger.LogInformation($"GetProcessDataList:{sw.ElapsedMilliseconds}ms ，{list.Count}条记录。");

                return list;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
                // Any failure yields an empty list, so callers always receive a list to count.
                return new List<Entities.Reports.ProductionReportModel>();
            }
        }

        /// <summary>
        /// 小时管理器工序产量变化
        /// </summary>
        private void ProcessUPHManager_OnHourUPHRefresh(object sender, Tuple<DateTime, int, int> e)
        {
            try
            {
                // The event may arrive off the UI thread: the rows are read and changed on it,
                // where the report loop refills them.
                if (this.DgvMain.InvokeRequired)
                {
                    this.DgvMain.BeginInvoke(() => ProcessUPHManager_OnHourUPHRefresh(sender, e));
                    return;
                }

                // The hour in e.Item1 selects the row by the same date text and two-digit hour
                // text that the report rows carry.
                var item = _dataList.Where(x => x.CurrentDate == e.Item1.ToString("yyyy-MM-dd") && x.CurrentTime == e.Item1.ToString("HH")).FirstOrDefault();

                if (item != null)
                {
                    // First relies on every non-empty report from LoadReportListAsync ending with
                    // its Total row.
                    var total = _dataList.Where(x => x.CurrentTime == "Total").First();
                    item.ResultOK = e.Item2;
                    item.ResultNG = e.Item3;
                    item.Yield = GetYield(e.Item2, e.Item3);
                    // Take(Count - 1) leaves out the last row, which is the Total row, so the
                    // total never counts itself.
                    total.ResultOK = _dataList.Take(_dataList.Count - 1).Sum(s => s.ResultOK);
                    total.ResultNG = _dataList.Take(_dataList.Count - 1).Sum(s => s.ResultNG);
                    total.Yield = GetYield(total.ResultOK, total.ResultNG);

                    // The code is already on the grid's thread at this point. The refresh is
                    // queued so that the grid redraws after the changes above.
                    this.DgvMain.BeginInvoke(() =>
                    {
                        _dataList.ResetBindings();
                    });
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 查询报工数据
        /// </summary>
        /// <returns></returns>
        private List<Entities.Reports.ProductionReportModel> GetProcessUPHList(DateTime startTime, DateTime endTime)
        {
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();//计时开始

                StringBuilder sb = new StringBuilder();

                // The query does no grouping, so each stored record becomes one row. BETWEEN
                // includes both ends of the range.
                sb.Append("SELECT strftime('%Y-%m-%d',CreationTime) AS CurrentDate,strftime('%H',CreationTime) AS CurrentHour,")
                    .Append("OKQuantity AS ResultOK,NGQuantity AS ResultNG ")
                    .Append("FROM ProcessUPHEntity ")
                    .Append("WHERE CreationTime BETWEEN @StartTime AND @EndTime");

                List<Entities.Reports.ProductionReportModel>list =
                 GlobalManager.Instance.FreeSql.Select<Entities.ProcessDatas.ProcessUPHEntity>()
                                .WithSql(sb.ToString(), new { StartTime = startTime, EndTime = endTime })
                                .ToList<Entities.Reports.ProductionReportModel>("CurrentDate,CurrentHour,ResultOK,ResultNG");

                sw.Stop();//计时结束
                _logger.LogInformation($"GetProcessUPHList:{sw.ElapsedMilliseconds}ms ，{list.Count}条记录。");

                return list;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
                return new List<Entities.Reports.ProductionReportModel>();
            }
        }

        /// <summary>
        /// 查询机台状况记录
        /// </summary>
        /// <returns></returns>
        private List<Entities.EQPStatuses.EQPStatusRecordsModel<Enums.EQPStatusType>> GetEQPStatusList(DateTime startTime, DateTime endTime)
        {
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();//计时开始

                StringBuilder sb = new StringBuilder();
                // Range is [StartTime, EndTime), in ascending time order.
                sb.Append("SELECT t.CurrentTime,t.Status FROM EQPCurrentStatusEntity t ")
                    .Append("WHERE t.CurrentTime >= @StartTime AND t.CurrentTime < @EndTime ")
                    .Append("ORDER BY t.CurrentTime ASC");

                var list =
                    GlobalManager.Instance.FreeSql.Select<Entities.EQPStatuses.EQPCurrentStatusEntity>()
                        .WithSql(sb.ToString(), new { StartTime = startTime, EndTime = endTime })
                        .ToList<Entities.EQPStatuses.EQPCurrentStatusEntity>("CurrentTime,Status");

                StringBuilder sb2 = new StringBuilder();
                // Reads the single record before the start, picked by highest Id rather than by
                // time, to know which status was in force when the range began.
                sb2.Append("SELECT t.CurrentTime,t.Status FROM EQPCurrentStatusEntity t ")
                    .Append("WHERE t.CurrentTime < @StartTime ")
                    .Append("ORDER BY t.Id DESC LIMIT 1");

                var list2 =
                    GlobalManager.Instance.FreeSql.Select<Entities.EQPStatuses.EQPCurrentStatusEntity>()
                        .WithSql(sb2.ToString(), new { StartTime = startTime }).
                        ToList<Entities.EQPStatuses.EQPCurrentStatusEntity>("CurrentTime,Status");
                
                //将开始查询时间前的数据插入集合
                if (list2.Count > 0)
                {
                    var last = list2.First().CurrentTime;
                    last = last.Date;

                    // The earlier status is carried in only when it falls on the start's calendar
                    // date. With a start at 08:00, a record from today at 06:00 is inserted at the
                    // front, while one from the previous day is not.
                    if (last.CompareTo(startTime.Date) == 0)
                        list.Insert(0, list2.First());
                }

                List<Entities.EQPStatuses.EQPCurrentStatusEntity> newList = new List<Entities.EQPStatuses.EQPCurrentStatusEntity>();

                //生成newList
                //该集合前面几个时间为空时，用开始查询条件的值来填充补齐
                DateTime intStartTime = DateTime.Parse($"{startTime:yyyy-MM-dd HH}:00:00");
                // Builds one point per whole hour, from the start hour through the hour after the
                // end. A start of 08:30 and an end of 10:15 give points at 08, 09, 10 and 11, each
                // with the status in force at that hour.
                for (DateTime dt = intStartTime; dt <= endTime.AddHours(1); dt = dt.AddHours(1))
                {
                    DateTime tmpTime = DateTime.Parse($"{dt:yyyy-MM-dd HH}:00:00");
                    // Because the list is ascending, this picks the latest record at or before
                    // the hour, the status in force there. An hour earlier than every record gets
                    // no point.
                    var tmp = list.LastOrDefault(f => f.CurrentTime <= tmpTime);
                    if (tmp != null)
                    {
                        newList.Add(new Entities.EQPStatuses.EQPCurrentStatusEntity() { CurrentTime = tmpTime, Status = tmp.Status });
                    }
                }
                // The first hourly point takes the status of the record before the start, whenever
                // such a record was found.
                if (list2.Count > 0 && newList.Count > 0) newList[0].Status = list2.First().Status;
                //过滤时间范围内的数据
                list.ForEach(item =>
                {
                    // Raw status changes inside [startTime, endTime] are then added and sorted by
                    // time among the hourly points. Each interval therefore ends at either a
                    // status change or a whole hour.
                    if (item.CurrentTime >= startTime && item.CurrentTime <= endTime)
                    {
                        newList.Add(item);
                    };
                });
                //按时间顺序排序
                newList.Sort((a, b) => a.CurrentTime.CompareTo(b.CurrentTime));

                //生成返回的数据集合
                List<Entities.EQPStatuses.EQPStatusRecordsModel<Enums.EQPStatusType>> resList = new List<Entities.EQPStatuses.EQPStatusRecordsModel<Enums.EQPStatusType>>();
                // Every entry after the first closes one interval, which runs from the previous
                // entry's time to its own time with the previous entry's status.
                for (int i = 0; i < newList.Count; i++)
                {
                    DateTime start, end;
                    Enums.EQPStatusType status;

                    if (i == 0)
                    {
                        // The first entry is moved to the query start, so it yields a zero-length
                        // interval. With a start at 08:30, the 08:00 point becomes 08:30, and the
                        // 09:00 point then yields 08:30 to 09:00.
                        newList[i].CurrentTime = startTime;
                        start = newList[i].CurrentTime;
                        end = newList[i].CurrentTime;
                        status = (Enums.EQPStatusType)newList[i].Status;
                    }
                    else if (i == newList.Count - 1)
                    {
                        // The last interval is cut at endTime when it crosses it. With an end of
                        // 10:15 and a 10:00 point before the 11:00 point, the interval is 10:00 to
                        // 10:15.
                        if (newList[i - 1].CurrentTime < endTime && newList[i].CurrentTime > endTime)
                        {
                            start = newList[i - 1].CurrentTime;
                            end = endTime;
                        }
                        else
                        {
                            start = newList[i - 1].CurrentTime;
                            end = newList[i].CurrentTime;
                        }
                        status = (Enums.EQPStatusType)newList[i - 1].Status;
                    }
                    else
                    {
                        start = newList[i - 1].CurrentTime;
                        end = newList[i].CurrentTime;
                        status = (Enums.EQPStatusType)newList[i - 1].Status;
                    }

                    resList.Add(new Entities.EQPStatuses.EQPStatusRecordsModel<Enums.EQPStatusType>()
                    {
                        Status = status,
                        StartTime = start,
                        EndTime = end,
                        DurationTimeSpan = (end - start)
                    });
                }

                sw.Stop();//计时结束
                // The logged count is the number of raw records in range, not the number of
                // intervals returned.
                _logger.LogInformation($"GetEQPStatusList:{sw.ElapsedMilliseconds}ms ，{list.Count}条记录。");

                return resList;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
                return new List<Entities.EQPStatuses.EQPStatusRecordsModel<Enums.EQPStatusType>>();
            }
        }

        /// <summary>
        /// 获取等待时间列表
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        private LinkWaitListModel GetLinkWaitList(DateTime startTime, DateTime endTime)
        {
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();//计时开始

                List<LinkWaitModel> uResults = new List<Entities.LinkWaits.LinkWaitModel>();
                List<LinkWaitModel> dResults = new List<LinkWaitModel>();

                #region 原始数据
                //获取上游数据
                string sqlu = GlobalManager.Instance.FreeSql.Select<Entities.LinkWaits.LinkWaitEntity>()
                    .Where(w =>
                        w.CreationTime >= startTime
                        && w.CreationTime <= endTime
                        && w.WaitStartTime != null
                        && w.WaitEndTime != null
                        && w.LinkType == Enums.LinkType.UpStream).ToSql();

                // The SQL is generated by the typed query above and run again through WithSql.
                // Rows are ordered by creation time, mapped to LinkWaitModel, and passed through
                // Distinct with LinkWaitComparator.
                var upStreamWaits = GlobalManager.Instance.FreeSql.Select<Entities.LinkWaits.LinkWaitEntity>()
                    .WithSql(sqlu)
                    .OrderBy(w => w.CreationTime).ToList<Entities.LinkWaits.LinkWaitModel>("LinkType,WaitStartTime,WaitEndTime")
                    .Distinct(new LinkWaitComparator()).ToList();

                //获取下游数据
                string sqld = GlobalManager.Instance.FreeSql.Select<Entities.LinkWaits.LinkWaitEntity>()
                    .Where(w =>
                        w.CreationTime >= startTime
                        && w.CreationTime <= endTime
                        && w.WaitStartTime != null
                        && w.WaitEndTime != null
                        && w.LinkType == Enums.LinkType.DownStream).ToSql();

                var downStreamWaits = GlobalManager.Instance.FreeSql.Select<Entities.LinkWaits.LinkWaitEntity>()
                    .WithSql(sqld)
                    .OrderBy(w => w.CreationTime).ToList<Entities.LinkWaits.LinkWaitModel>("LinkType,WaitStartTime,WaitEndTime")
                    .Distinct(new LinkWaitComparator()).ToList();
                #endregion

                #region 处理开始结束时间交叉
                List<LinkWaitModel> errList = new List<LinkWaitModel>();
                //上游
                for (int i = 0; i < upStreamWaits.Count - 1; i++)
                {
                    // When a wait ends after the next one starts, the earlier wait is dropped. For
                    // example, 08:00–08:20 followed by 08:10–08:30 keeps only the second.
                    if ((upStreamWaits[i].WaitEndTime > upStreamWaits[i + 1].WaitStartTime))
                    {
                        errList.Add(upStreamWaits[i]);
                    }
                }
                upStreamWaits.RemoveAll(x => errList.Contains(x));
                errList.Clear();
                //下游
                for (int i = 0; i < downStreamWaits.Count - 1; i++)
                {
                    if ((downStreamWaits[i].WaitEndTime > downStreamWaits[i + 1].WaitStartTime))
                    {
                        errList.Add(downStreamWaits[i]);
                    }
                }
                downStreamWaits.RemoveAll(x => errList.Contains(x));
                #endregion

                #region 按小时分割

                #region actTime
                // Folds a wait piece into the group's last entry when both start in the same hour
                // of the same day, so each hour ends up with one combined entry. A piece starting
                // in a new hour opens a new entry.
                Action<LinkWaitModel, List<LinkWaitModel>> TimeAddWork = new Action<LinkWaitModel, List<LinkWaitModel>>((item, group) =>
                {
                    // Only the group's most recent entry is checked, so merging relies on the
                    // pieces arriving in creation order.
                    var outLast = group.LastOrDefault();
                    if (outLast != null && outLast.WaitStartTime.Date == item.WaitStartTime.Date && outLast.WaitStartTime.Hour == item.WaitStartTime.Hour)
                    {
                        // A later, separate piece extends the entry's span but adds only its own
                        // length. Last 08:00–08:10 (10 min) plus 08:20–08:30 gives a span of
                        // 08:00–08:30 and a duration of 20 min.
                        if (outLast.WaitEndTime < item.WaitStartTime)
                        {
                            outLast.WaitEndTime = item.WaitEndTime;
                            outLast.DurationTimeSpan += item.WaitEndTime - item.WaitStartTime;
                        }
                        else if (
                            (item.WaitStartTime.BetweenEnd(outLast.WaitStartTime, outLast.WaitEndTime.Value))
                            && (item.WaitEndTime > outLast.WaitEndTime))
                        {
                            // An overlapping piece adds only the part past the current end. Last
                            // 08:00–08:20 plus 08:15–08:30 adds 10 min and moves the end to 08:30.
                            outLast.DurationTimeSpan += (item.WaitEndTime - outLast.WaitEndTime);
                            outLast.WaitEndTime = item.WaitEndTime;
                        }
                        else
                        {
                            // Otherwise the entry's start moves to the piece's start and the
                            // piece's whole length is added.
                            outLast.WaitStartTime = item.WaitStartTime;
                            outLast.DurationTimeSpan += item.WaitEndTime - item.WaitStartTime;
                        }
                    }
                    else
                    {
                        // The first piece in an hour starts a new entry with its own duration.
                        group.Add(new LinkWaitModel()
                        {
                            LinkType = item.LinkType,
                            WaitStartTime = item.WaitStartTime,
                            WaitEndTime = item.WaitEndTime,
                            DurationTimeSpan = item.WaitEndTime - item.WaitStartTime
                        });
                    }
                });
                #endregion
                #region time
                Action<LinkWaitModel, List<LinkWaitModel>> TimeMergeWork = new Action<LinkWaitModel, List<LinkWaitModel>>((item, group) =>
                {
                    if (item.WaitEndTime != null)
                    {
                        // A wait longer than an hour is cut at each whole hour, with its start
                        // clipped to the query start. With a start of 08:00, the wait 07:40–10:10
                        // becomes 08:00–09:00, 09:00–10:00 and 10:00–10:10.
                        if ((item.WaitEndTime.Value - item.WaitStartTime).TotalHours > 1)//大于一个小时的时间段
                        {
                            DateTime stime = item.WaitStartTime < startTime ? startTime : item.WaitStartTime;
                            while (stime < item.WaitEndTime)
                            {
                                // Moves to the next whole hour, and the following line clamps it
                                // to the wait's end.
                                DateTime etime = DateTime.Parse($"{stime.AddHours(1):yyyy-MM-dd HH}:00:00");
                                etime = etime < item.WaitEndTime ? etime : item.WaitEndTime.Value;
                                TimeAddWork(new LinkWaitModel
                                {
                                    LinkType = item.LinkType,
                                    WaitStartTime = stime,
                                    WaitEndTime = etime
                                }, group);
                                stime = etime;
                            }
                        }
                        else
                        {
                            // Under an hour but crossing a whole hour, midnight too. Example:
                            // 08:50–09:20 gives 08:50–09:00 and 09:00–09:20.
                            if (item.WaitEndTime?.Hour > item.WaitStartTime.Hour || item.WaitEndTime?.Date > item.WaitStartTime.Date)//小于一个小时，处于两个整点之间时
                            {
                                // Splits the wait at the whole hour it crosses, with the start
                                // clipped to the query start, in the same way as long waits.
                                DateTime stime = item.WaitStartTime < startTime ? startTime : item.WaitStartTime;
                                while (stime < item.WaitEndTime)
                                {
                                    DateTime etime = DateTime.Parse($"{stime.AddHours(1):yyyy-MM-dd HH}:00:00");
                                    etime = etime < item.WaitEndTime ? etime : item.WaitEndTime.Value;
                                    TimeAddWork(new LinkWaitModel
                                    {
                                        LinkType = item.LinkType,
                                        WaitStartTime = stime,
                                        WaitEndTime = etime
                                    }, group);
                                    stime = etime;
                                }
                            }
                            else//小于一个小时，不处于两个整点之间
                            {
                                // A short wait that stays inside one hour is passed on unchanged.
                                TimeAddWork(item, group);
                            }
                        }
                    }
                    else
                    {
                        // A wait with no end is cut into hourly pieces from its clipped start.
                        // Each piece ends at the earlier of the next whole hour, the current time
                        // and endTime.
                        DateTime stime = item.WaitStartTime < startTime ? startTime : item.WaitStartTime;
                        DateTime nTime = (DateTime.Now < endTime ? DateTime.Now : endTime);
                        while (stime < endTime)
                        {
                            DateTime etime = DateTime.Parse($"{stime.AddHours(1):yyyy-MM-dd HH}:00:00");
                            etime = etime < nTime ? etime : nTime;
                            TimeAddWork(new LinkWaitModel
                            {
                                LinkType = item.LinkType,
                                WaitStartTime = stime,
                                WaitEndTime = etime
                            }, group);
                            stime = etime;
                        }
                    }
                });
                #endregion

                // Upstream and downstream waits are merged into separate groups, so the two kinds
                // are never combined.
                upStreamWaits.ForEach(item =>
                {
                    TimeMergeWork(item, uResults);
                });

                downStreamWaits.ForEach(item =>
                {
                    TimeMergeWork(item, dResults);
                });
                #endregion

                sw.Stop();//计时结束
                _logger.LogInformation($"GetLinkWaitList:{sw.ElapsedMilliseconds}ms ，上游{uResults.Count}条记录，下游{dResults.Count}条记录。");

                return new LinkWaitListModel()
                {
                    UpStreamList = uResults,
                    DownStreamList = dResults
                };
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
                return new LinkWaitListModel();
            }
        }

        /// <summary>
        /// 良率
        /// </summary>
        /// <param name="resOK">OK</param>
        /// <param name="resNG">NG</param>
        /// <returns>良率</returns>
        private double GetYield(int resOK, int resNG)
        {
            try
            {
                double yield = 0.00;
                double okData = Convert.ToDouble(resOK);
                double ngData = Convert.ToDouble(resNG);
                // When there are no OK or NG results, the yield is 0 and no division is made. For
                // example, 95 OK and 5 NG give 95 / 100 * 100 = 95.00.
                if (!((okData + ngData) == 0))
                {
                    yield = Math.Round(okData / (okData + ngData) * 100, 2);
                }
                return yield;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
                return 0.00;
            }
        }

        /// <summary>
        /// 稼动率
        /// </summary>
        /// <param name="idleTime">本机待机</param>
        /// <param name="runningTime">运行时间</param>
        /// <returns>稼动率</returns>
        private double GetEfficency(TimeSpan idleTime, TimeSpan runningTime)
        {
            try
            {
                double efficency = 0.00;
                double cIdleTime = idleTime.TotalMilliseconds;
                double cRunningTime = runningTime.TotalMilliseconds;
                // When both times are zero, the efficiency is 0. Otherwise it is running time
                // divided by the sum of running and idle time, as a percentage rounded to two
                // places. For example, 45 min running and 15 min idle give 75.00.
                if (!((cIdleTime + cRunningTime) == 0))
                {
                    efficency = Math.Round(cRunningTime / (cRunningTime + cIdleTime) * 100, 2);
                }
                return efficency;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
                return 0.00;
            }
        }
        #endregion

        #region 加载状态

        /// <summary>
        /// 加载状态
        /// </summary>
        private bool IsLoading
        {
            get
            {
                // Reads of the flag take lockObj, the same lock that StartLoad, LoadingPlsWait and
                // ICanLoad use.
                lock (lockObj)
                {
                    return _loading;
                }
            }
            set
            {
                lock (lockObj)
                {
                    _loading = value;
                }
            }
        }
        /// <summary>
        /// 等待状态
        /// </summary>
        private bool IsWaiting
        {
            get
            {
                lock (lockObj)
                {
                    return _waiting;
                }
            }
            set
            {
                lock (lockObj)
                {
                    _waiting = value;
                }
            }
        }

        /// <summary>
        /// 开始加载时设置
        /// </summary>
        private void StartLoad()
        {
            // Both flags change under one lock, so a reload task never sees a load as running and
            // its own request as still pending halfway through this update.
            lock (lockObj)
            {
                _loading = true;
                _waiting = false;
            }
        }

        /// <summary>
        /// 是否需要继续等待当前加载完成
        /// </summary>
        private bool LoadingPlsWait()
        {
            lock (lockObj)
            {
                // True only while a load is running and a reload has been requested since that
                // load began.
                return _loading && _waiting;
            }
        }

        /// <summary>
        /// 判断是否能进入加载逻辑
        /// </summary>
        private bool ICanLoad()
        {
            lock (lockObj)
            {
                // Checks and sets the flag under one lock, so a burst of manager events schedules
                // only one reload.
                if (!_waiting)
                {
                    _waiting = true;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 延时后重新加载一次
        /// </summary>
        private void ReloadOnce()
        {
            if (ICanLoad())
            {
                Task.Run(async () =>
                {
                    // The three-second delay lets a burst of clear events collapse into a single
                    // reload.
                    await Task.Delay(3000);

                    // Polls once per second until any running load has finished.
                    while (LoadingPlsWait())
                    {
                        await Task.Delay(1000);
                    }

                    // If a load started during the wait, StartLoad has cleared the flag and this
                    // reload is dropped, because that load already covers the request.
                    if (this.IsWaiting)
                    {
                        await LoadAsync();
                    }
                });
            }
        }
        #endregion
    }
}
