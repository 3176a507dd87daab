/*
 * Builds an hourly production report for the picked range: one grid row per hour bucket starting
 * at the Gradation minute, with OK and NG counts, waits, idle and running time, yield and
 * efficiency, plus a Total row. Counts come from the UPH table, or from raw process data grouped
 * by minute when that is empty, and waits and equipment statuses are cut at the same bucket marks.
 * Search refills the rows off the UI thread, the pager calls the same loader, and the chart button
 * builds a similar list for a chart form. While visible, live UPH events update one row or queue
 * one delayed reload.
 */
using Garretor.Dispenser.Comparator.LinkWait;
using Garretor.Dispenser.Entities.EQPStatuses;
using Garretor.Dispenser.Entities.LinkWaits;
using Garretor.Dispenser.Entities.Pages;
using Garretor.Dispenser.Entities.ProcessDatas;
using Garretor.Dispenser.Entities.Reports;
using Garretor.Dispenser.Enums;
using Garretor.Dispenser.Extensions;
using Garretor.Dispenser.Managers.ProcessUPHs;
using Garretor.Dispenser.UI.Forms.ProcessDatas;
using Garretor.Dispenser.UI.UserControls.Pages;
using Garretor.Internationalization;
using Garretor.Logging;
using Garretor.Windows;
using Garretor.Windows.Forms;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Garretor.Dispenser.UI.UserControls.Reports
{
    public class UcProductionReport : ThemeUserControl
    {
        /// <summary>
        /// Module key passed first to every Language.Get lookup in this control; the second key is
        /// always the class name and the third a control name or message key.
        /// </summary>
        private const string LangModule = "garretor.dispenser.reports";

        ILogger _logger;
        /// <summary>
        /// Rows shown by DgvMain. A load replaces them all on the UI thread; when any hour row
        /// exists, the last item is the Total row, which the live hour update relies on when it
        /// sums every row but the last.
        /// </summary>
        readonly BindingList<ProductionReportModel> _dataList = new BindingList<ProductionReportModel>();
        /// <summary>
        /// Paging and range model. The instance made in the constructor is replaced by the pager's
        /// own model, so this control and the pager read and write one object: picker values,
        /// PageIndex, PreviousCount and the StartDateTime and EndDateTime used by the report query.
        /// </summary>
        readonly ReportPageModel _reportPageModel;
        readonly UcReportPage _ucReportPage;
        /// <summary>
        /// Last chart form opened. It is reused only while FrmProductionReportChart.IsVisible is
        /// true; otherwise the next chart click makes a new one.
        /// </summary>
        private FrmProductionReportChart frmProductionReportChart;

        #region 多线程数据锁定
        /// <summary>
        /// Source of live UPH events; fetched by name in the constructor and subscribed only while
        /// the control is visible.
        /// </summary>
        private readonly IProcessUPHManager _processUPHManager;
        /// <summary>
        /// _loading is true from StartLoad until a report load ends, _waiting while a delayed
        /// reload is queued. Both are only read or changed under lockObj, through the helpers at
        /// the end of the class.
        /// </summary>
        private bool _loading = false;//正在执行中
        private bool _waiting = false;//重新执行
        private object lockObj = new object();
        #endregion

        /// <summary>
        /// Wires the grid to _dataList, creates the logger and the pager and fetches the UPH
        /// manager. Any exception is logged; one raised before the logger exists goes only to the
        /// debug output, since _logger is still null there.
        /// </summary>
        public UcProductionReport()
        {
            InitializeComponent();

            try
            {
                if (DesignMode) return;

                // Double buffering and repainting on resize keep the redraw of the control smooth
                // when it is resized.
                SetStyle(ControlStyles.ResizeRedraw |
                    ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.OptimizedDoubleBuffer, true);
                UpdateStyles();

                DgvMain.AllowUserToAddRows = false;
                // Only the designer columns show; each binds to a ProductionReportModel property
                // through its DataPropertyName.
                DgvMain.AutoGenerateColumns = false;
                DgvMain.DataSource = _dataList;
                DgvMain.SetDoubleBuffered(true);

                _logger = LoggerFactory.Instance.CreateLogger<UcProductionReport>();
                _reportPageModel = new ReportPageModel();

                #region 委托处理
                _processUPHManager = GlobalManager.Instance.GetManager<IProcessUPHManager>("ProcessUPHManager");

                tlpHeader.SetDoubleBuffered(true);
                #endregion

                #region 页面事件
                this.Load += UcProductionReport_Load;
                // BtnSearch is wired here, while BtnChart's Click is wired in InitializeComponent.
                this.BtnSearch.Click += BtnSearch_ClickAsync;
                #endregion

                // The pager gets LoadReportListAsync as its load callback, so paging reruns the
                // full report load with the page model's current values.
                _ucReportPage = new UcReportPage(LoadReportListAsync) { Dock = DockStyle.Fill };
                _reportPageModel = _ucReportPage.ReportPageModel;
                this.panelFooter.Controls.Add(_ucReportPage);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void UcProductionReport_Load(object sender, EventArgs e)
        {
            try
            {
                if (DesignMode) return;

                #region 控件事件
                this.CbbWork.DisplayMember = "Key";
                this.CbbWork.ValueMember = "Value";
                this.CbbWork.DataSource = EnumExtension.ToNumDescList<WorkType, int>();
                this.CbbWork.SelectedIndexChanged += CbbWork_SelectedIndexChanged;
                // The selection handler is attached after the data source is set, so this explicit
                // call is what first fills the four pickers from the initial selection.
                CbbWork_SelectedIndexChanged(null, EventArgs.Empty);
                #endregion

                // Language changes rerun SetView, which re-localizes the texts and rebuilds the
                // combo list.
                GlobalInternationalizationManager.Language.OnLanguageChanged += Language_OnLanguageChanged;

                SetView();

                //样式修改
                _ucReportPage.Controls[0].Width += 50;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Applies localized texts inside Invoke so it can also run from a language change raised
        /// off the UI thread; an exception inside reaches the caller.
        /// </summary>
        private void SetView()
        {
            this.Invoke(() =>
            {
                this.label2.Text = GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), nameof(label2));
                this.label1.Text = GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), nameof(label1));
                this.BtnSearch.Text = GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), nameof(BtnSearch));
                this.BtnChart.Text = GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), nameof(BtnChart));

                // On a repeated call this is the list the previous call bound, so an entry with no
                // translation keeps its already prefixed key.
                var workList = CbbWork.DataSource as IList<KeyValuePair<string, int>>;
                var workListCH = new List<KeyValuePair<string, int>>();
                foreach (var item in workList)
                {
                    // Translations are looked up by the numeric value. Example: value 1 with text
                    // T becomes the display key "1:T"; with no text the old key stays.
                    string tmpVal = GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), nameof(CbbWork), item.Value.ToString());
                    if (string.IsNullOrWhiteSpace(tmpVal))
                    {
                        workListCH.Add(new KeyValuePair<string, int>(item.Key, item.Value));
                    }
                    else
                    {
                        workListCH.Add(new KeyValuePair<string, int>(string.Format("{0}:{1}", item.Value, tmpVal), item.Value));
                    }
                }
                // The new list is bound before the old one is cleared, so the combo is never bound
                // to an emptied list.
                CbbWork.DataSource = workListCH;
                workList.Clear();

                ColRowNum.HeaderText = GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), nameof(ColRowNum));
                ColCurrentDate.HeaderText = GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), nameof(ColCurrentDate));
                ColCurrentHour.HeaderText = GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), nameof(ColCurrentHour));
                ColResultOK.HeaderText = GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), nameof(ColResultOK));
                ColResultNG.HeaderText = GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), nameof(ColResultNG));
                ColYield.HeaderText = GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), nameof(ColYield));
                ColUpStreamWait.HeaderText = GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), nameof(ColUpStreamWait));
                ColDownStreamWait.HeaderText = GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), nameof(ColDownStreamWait));
                ColIdleTime.HeaderText = GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), nameof(ColIdleTime));
                ColRunningTime.HeaderText = GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), nameof(ColRunningTime));
                ColEfficency.HeaderText = GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), nameof(ColEfficency));
            });
        }

        private void Language_OnLanguageChanged(object sender, string e)
        {
            SetView();
        }

        /// <summary>
        /// Subscribes to the three UPH events when the control is shown and removes the same
        /// handlers when it is hidden, so live updates arrive only while visible and each hide
        /// takes away what the show added.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            try
            {
                base.OnVisibleChanged(e);

                if (Visible)
                {
                    _processUPHManager.OnHourUPHRefresh += ProcessUPHManager_OnHourUPHRefresh;
                    // Batch and process refreshes share one handler, which only looks at whether
                    // the two counts add up to zero or less.
                    _processUPHManager.OnBatchUPHRefresh += ProcessUPHManager_OnClearRefresh;
                    _processUPHManager.OnProcessUPHRefresh += ProcessUPHManager_OnClearRefresh;

                    // Both buttons are re-enabled here, also while a chart is open.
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
        /// Queues a delayed reload when the event's two counts add up to zero or less, such as (0,
        /// 0); (3, 0) changes nothing. It acts only once the control's window handle exists, since
        /// the reload ends by posting to the grid.
        /// </summary>
        private void ProcessUPHManager_OnClearRefresh(object sender, Tuple<int, int> e)
        {
            try
            {
                if (IsHandleCreated)
                {
                    if (e.Item1 + e.Item2 <= 0) ReloadOnce();
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Fills the pickers with a shift range. Bounds come from the configured day and night
        /// StartTime and EndTime strings, each put after a date and followed by ":00"; a value that
        /// does not parse falls back to 07:00 or 19:00. Night start is built on yesterday's date
        /// and night end on today's, so a plain night range runs from yesterday evening to this
        /// morning.
        /// </summary>
        private void CbbWork_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (CbbWork.SelectedIndex > -1)
                {
                    int result = Convert.ToInt32(CbbWork.SelectedValue);

                    var work = GlobalManager.Instance.DispConfig.Work;
                    DateTime now = DateTime.Now;

                    DateTime dayStart;
                    // Example: a configured day start of 08:00 gives today's date at 08:00:00.
                    if (!DateTime.TryParse(string.Format("{0:yyyy-MM-dd} {1}:00", now, work.DayWork.StartTime), out dayStart))
                    {
                        dayStart = DateTime.Parse(string.Format("{0:yyyy-MM-dd} 07:00:00", now));
                    }
                    DateTime dayEnd;
                    if (!DateTime.TryParse(string.Format("{0:yyyy-MM-dd} {1}:00", now, work.DayWork.EndTime), out dayEnd))
                    {
                        dayEnd = DateTime.Parse(string.Format("{0:yyyy-MM-dd} 19:00:00", now));
                    }

                    DateTime nightStart;
                    if (!DateTime.TryParse(string.Format("{0:yyyy-MM-dd} {1}:00", now.AddDays(-1), work.NightWork.StartTime), out nightStart))
                    {
                        nightStart = DateTime.Parse(string.Format("{0:yyyy-MM-dd} 19:00:00", now.AddDays(-1)));
                    }
                    DateTime nightEnd;
                    if (!DateTime.TryParse(string.Format("{0:yyyy-MM-dd} {1}:00", now, work.NightWork.EndTime), out nightEnd))
                    {
                        nightEnd = DateTime.Parse(string.Format("{0:yyyy-MM-dd} 07:00:00", now));
                    }

                    // Value 1 picks the day range and 2 the night range; any other value goes by
                    // the clock below.
                    if (result == 1)
                    {
                        SetDtpDateTime(dayStart, dayEnd);
                    }
                    else if (result == 2)
                    {
                        SetDtpDateTime(nightStart, nightEnd);
                    }
                    else
                    {
                        // For any other value, the shift is chosen by the current time. Example:
                        // at 03:00 this picks yesterday 19:00 to today 07:00, and at 21:00 today
                        // 19:00 to tomorrow 07:00.
                        if (now >= dayStart && now <= dayEnd)
                        {
                            SetDtpDateTime(dayStart, dayEnd);
                        }
                        else if (now > dayEnd)
                        {
                            SetDtpDateTime(nightStart.AddDays(1), nightEnd.AddDays(1));
                        }
                        else
                        {
                            SetDtpDateTime(nightStart, nightEnd);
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
        /// A date picker and a time picker both take the full value; later reads join the date part
        /// of one with the time part of the other. If an assignment throws, such as a value outside
        /// a picker's allowed range, it is logged and the later pickers keep their old values.
        /// </summary>
        private void SetDtpDateTime(DateTime startTime, DateTime endTime)
        {
            try
            {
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
        /// Validates the picked range, then reloads from page 1. The range is the date picker's
        /// date joined with the time picker's time: a date picker on day D and a time picker at
        /// 13:45:00 give D 13:45:00.
        /// </summary>
        private async void BtnSearch_ClickAsync(object sender, EventArgs e)
        {
            try
            {
                _reportPageModel.StartDate = this.dtpStartDate.Value;
                _reportPageModel.EndDate = this.dtpEndDate.Value;
                _reportPageModel.StartTime = this.dtpStartTime.Value;
                _reportPageModel.EndTime = this.dtpEndTime.Value;

                var startTime = DateTime.Parse(string.Format("{0:yyyy-MM-dd} {1:HH:mm:ss}", dtpStartDate.Value, dtpStartTime.Value));
                var endTime = DateTime.Parse(string.Format("{0:yyyy-MM-dd} {1:HH:mm:ss}", dtpEndDate.Value, dtpEndTime.Value));
                if (startTime > endTime)
                {
                    this.ShowMsg(GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), "MessageWarning1", "Message"),
                        GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), "MessageWarning1", "Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // More than 24 hours asks for confirmation; exactly 24 hours passes without a
                // prompt, and any answer but Yes stops here.
                if ((endTime - startTime).TotalDays > 1)
                {
                    if (this.ShowMsg(GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), "MessageWarning2", "Message"),
                   GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), "MessageWarning2", "Title"),
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // Kept disabled during the load; the finally block enables it again on every path,
                // including the early returns above.
                BtnSearch.Enabled = false;

                // If a delayed reload is already queued, the click loads nothing itself; that
                // reload runs later and reads the pickers at that time.
                if (!IsWaiting)
                {
                    _logger?.LogInformation($"生产统计查询:{startTime:yyyy-MM-dd HH:mm:ss} ~ {endTime:yyyy-MM-dd HH:mm:ss}");

                    _reportPageModel.PageIndex = 1;
                    // Awaited without ConfigureAwait, so the finally block resumes on the UI
                    // thread.
                    await this.LoadAsync();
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
        /// Opens or refreshes the chart form. BtnChart stays disabled until the form raises
        /// OnClosedClick, until the control becomes visible again, or, when no chart comes of the
        /// load, until the load ends.
        /// </summary>
        private async void BtnChart_Click(object sender, EventArgs e)
        {
            try
            {
                // Same range check as search, with its own message keys.
                DateTime startTime = DateTime.Parse(string.Format("{0:yyyy-MM-dd} {1:HH:mm:ss}", this.dtpStartDate.Value, this.dtpStartTime.Value));
                DateTime endTime = DateTime.Parse(string.Format("{0:yyyy-MM-dd} {1:HH:mm:ss}", this.dtpEndDate.Value, this.dtpEndTime.Value));
                if (startTime > endTime)
                {
                    this.ShowMsg(GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), "MessageWarning3", "Message"),
                        GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), "MessageWarning3", "Title"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if ((endTime - startTime).TotalDays > 1)
                {
                    if (this.ShowMsg(GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), "MessageWarning4", "Message"),
                        GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), "MessageWarning4", "Title"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                _logger?.LogInformation($"生产统计图表:{startTime:yyyy-MM-dd HH:mm:ss} ~ {endTime:yyyy-MM-dd HH:mm:ss}");

                Stopwatch sw = new Stopwatch();
                sw.Start();

                BtnChart.Enabled = false;
                SetCursor(Cursors.WaitCursor);

                _reportPageModel.PageIndex = 1;
                // The list is built on a thread-pool thread and the continuation posts the result
                // to the UI thread with BeginInvoke. The outer await ends once that post is made,
                // not when the form appears, so the logged time covers building the list and the
                // cursor resets right after.
                await Task.Run(async () =>
                   {
                       await LoadChartListAsync().ContinueWith((task) =>
                       {
                           this.BeginInvoke(() =>
                           {
                               // A null result means validation failed or an error was already
                               // shown, so no chart opens and BtnChart comes back at once.
                               if (task.Result != null)
                               {
                                   // An open chart is reloaded with the new list instead of
                                   // opening a second form.
                                   if (FrmProductionReportChart.IsVisible)
                                   {
                                       frmProductionReportChart.FrmProcessDataChart_ReLoad(task.Result);
                                   }
                                   else
                                   {
                                       // A new form re-enables BtnChart through BeginInvoke when
                                       // its OnClosedClick event fires.
                                       frmProductionReportChart = new FrmProductionReportChart(task.Result);
                                       frmProductionReportChart.OnClosedClick += () =>
                                       {
                                           BtnChart.BeginInvoke(() =>
                                           {
                                               BtnChart.Enabled = true;
                                           });
                                       };
                                       // Shown modeless and owned by the parent form.
                                       frmProductionReportChart.Show(ParentForm);
                                   }
                               }
                               else BtnChart.Enabled = true;
                           });
                       });
                   });

                sw.Stop();
                _logger?.LogInformation($"本次生产数据模块图表生成共耗时：{sw.ElapsedMilliseconds} ms");
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                SetCursor(Cursors.Default);
            }
        }

        #region 数据绑定
        /// <summary>
        /// Runs the report load on a thread-pool thread and logs its elapsed milliseconds.
        /// ConfigureAwait(false) applies only inside this method; a caller awaiting it keeps its
        /// own context.
        /// </summary>
        public async Task LoadAsync()
        {
            await Task.Run(async () =>
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                await LoadReportListAsync();
                sw.Stop();
                _logger?.LogInformation($"本次生产数据模块查询共耗时：{sw.ElapsedMilliseconds} ms");
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the hourly rows and the Total row and hands them to the grid; called through
        /// LoadAsync and directly by the pager. StartLoad marks a load as running and drops any
        /// queued reload, and the finally block clears the running mark on every path, including
        /// the early return.
        /// </summary>
        public async Task LoadReportListAsync()
        {
            try
            {
                #region 查询
                SetCursor(Cursors.WaitCursor);
                StartLoad();

                _reportPageModel.StartDate = dtpStartDate.Value;
                _reportPageModel.EndDate = dtpEndDate.Value;
                _reportPageModel.StartTime = dtpStartTime.Value;
                _reportPageModel.EndTime = dtpEndTime.Value;

                var startTime = DateTime.Parse($"{dtpStartDate.Value:yyyy-MM-dd} {dtpStartTime.Value:HH:mm:ss}");
                var endTime = DateTime.Parse($"{dtpEndDate.Value:yyyy-MM-dd} {dtpEndTime.Value:HH:mm:ss}");
                if (startTime > endTime)
                {
                    this.ShowMsg(GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), "MessageWarning5", "Message"),
                        GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), "MessageWarning5", "Title"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The queried range is the page model's StartDateTime and EndDateTime, read after
                // the four picker values were stored in it, not the joined values checked above.
                startTime = _reportPageModel.StartDateTime;
                endTime = _reportPageModel.EndDateTime;

                // UPH rows are preferred; only when none come back, including when that query
                // fails and yields an empty list, are raw process rows aggregated per bucket.
                var processDataList = GetProcessUPHList(startTime, endTime);
                if (processDataList.Count <= 0) processDataList = GetProcessDataList(startTime, endTime);
                var linkWaitList = GetLinkWaitList(startTime, endTime);
                var eqpStatusList = GetEQPStatusList(startTime, endTime);

                List<ProductionReportModel> newData = new List<ProductionReportModel>();
                // RowNum is PreviousCount plus a counter from 1. Example: PreviousCount 0 numbers
                // the rows 1, 2, 3.
                int pCount = _reportPageModel.PreviousCount;
                int rNum = 1;
                // Buckets start at startTime's hour with the minute set to Gradation. Example with
                // Gradation "30", start 07:45 and end 10:00: buckets 07:30, 08:30 and 09:30, three
                // rows. A start of 07:15 also yields 07:30 as the first bucket.
                DateTime intStartTime = DateTime.Parse($"{startTime:yyyy-MM-dd HH}:{GlobalManager.Instance.DispConfig.Work.Gradation}:00");
                for (DateTime dt = intStartTime; dt < endTime; dt = dt.AddHours(1))
                {
                    string iDate = dt.ToString("yyyy-MM-dd");
                    string iTime = $"{dt.Hour:00}:{GlobalManager.Instance.DispConfig.Work.Gradation}";
                    // iTime is the shown "HH:mm" label; _iTime is the colon-free form matched
                    // against data rows, which GetProcessDataList writes as "hhmm".
                    string _iTime = $"{dt.Hour:00}{GlobalManager.Instance.DispConfig.Work.Gradation}";

                    var sTime = DateTime.Parse($"{dt:yyyy-MM-dd HH}:{GlobalManager.Instance.DispConfig.Work.Gradation}:00");
                    var eTime = DateTime.Parse($"{dt.AddHours(1):yyyy-MM-dd HH}:{GlobalManager.Instance.DispConfig.Work.Gradation}:00");
                    // GetLinkWaitList returns one entry per bucket from the same start hour and
                    // Gradation minute, spanning exactly one hour, so this filter picks the
                    // bucket's own entry. Null durations are skipped by Sum.
                    var upStreamList = linkWaitList.UpStreamList.Where(w => w.WaitStartTime >= sTime && w.WaitEndTime <= eTime).ToList();
                    var downStreamList = linkWaitList.DownStreamList.Where(w => w.WaitStartTime >= sTime && w.WaitEndTime <= eTime).ToList();
                    var upStreamTime = TimeSpan.FromMilliseconds((long)upStreamList.Sum(s => s.DurationTimeSpan?.TotalMilliseconds));
                    var downStreamTime = TimeSpan.FromMilliseconds((long)downStreamList.Sum(s => s.DurationTimeSpan?.TotalMilliseconds));

                    // Idle time is the sum of status segments wholly inside the bucket whose
                    // status is neither SettingChange nor NormalOperation. GetEQPStatusList cuts
                    // segments at the bucket marks it adds; a segment that still spans a bucket
                    // boundary is left out of both buckets.
                    List<EQPStatusRecordsModel<EQPStatusType>> noRunList = new List<EQPStatusRecordsModel<EQPStatusType>>();
                    foreach (var eqpStatusItem in eqpStatusList)
                    {
                        if (eqpStatusItem.StartTime < sTime) continue;
                        if (eqpStatusItem.EndTime > eTime) continue;
                        if (eqpStatusItem.Status == EQPStatusType.SettingChange) continue;
                        if (eqpStatusItem.Status == EQPStatusType.NormalOperation) continue;

                        noRunList.Add(eqpStatusItem);
                    }
                    var noRunTime = TimeSpan.FromMilliseconds((long)noRunList.Sum(s => s.DurationTimeSpan.TotalMilliseconds));
                    var runTime = new TimeSpan(0, 0, 0);
                    // Running time is the hour's part inside the range minus idle and both waits,
                    // and it stays zero once those reach it. Example: 10 min idle plus 5 and 5 min
                    // waits give 40 min running in a whole hour, 10 min in a range starting at :30.
                    var hourTime = (eTime < endTime ? eTime : endTime) - (sTime > startTime ? sTime : startTime);
                    if (noRunTime + upStreamTime + downStreamTime < hourTime)
                        runTime = hourTime - (noRunTime + upStreamTime + downStreamTime);

                    // First row with the bucket's date whose CurrentTime contains _iTime; rows
                    // with an empty date or time never match.
                    var totals = processDataList.FirstOrDefault(f =>
                            !string.IsNullOrEmpty(f.CurrentDate) &&
                            !string.IsNullOrEmpty(f.CurrentTime) &&
                            f.CurrentDate.Equals(iDate) &&
                            f.CurrentTime.Contains(_iTime)
                            );
                    // With no counts for the bucket a zero row is still added, so every bucket in
                    // the range has a row.
                    if (totals == null)
                    {
                        newData.Add(new ProductionReportModel()
                        {
                            RowNum = pCount + rNum++,
                            CurrentDate = dt.ToString("yyyy-MM-dd"),
                            CurrentTime = iTime,
                            ResultOK = 0,
                            ResultNG = 0,
                            Yield = 0,
                            UpStreamWait = upStreamTime,
                            DownStreamWait = downStreamTime,
                            IdleTime = noRunTime,
                            RunningTime = runTime,
                            Efficency = GetEfficency(noRunTime + upStreamTime + downStreamTime, runTime)
                        });
                    }
                    else
                    {
                        // The matched data row is reused; its CurrentTime becomes the "HH:mm"
                        // label, the form the live hour update matches on. Efficiency here counts
                        // both waits as idle: 10 min idle, 5 and 5 min waits and 40 min running
                        // give 40 / 60 = 66.67.
                        totals.CurrentTime = iTime;
                        totals.RowNum = pCount + rNum++;
                        totals.Yield = GetYield(totals.ResultOK, totals.ResultNG);
                        totals.UpStreamWait = upStreamTime;
                        totals.DownStreamWait = downStreamTime;
                        totals.IdleTime = noRunTime;
                        totals.RunningTime = runTime;
                        totals.Efficency = GetEfficency(noRunTime + upStreamTime + downStreamTime, runTime);
                        newData.Add(totals);
                    }
                }

                // Grouping every row under one key yields a single group, or none when there are
                // no rows, in which case no Total row is added. The Total row's yield and
                // efficiency come from the summed values, not from averaging rows: 90 OK and 10 NG
                // give 90.
                var result = newData.GroupBy(s => 1)
                    .Select(g => new
                    {
                        sumResultOK = g.Sum(s => s.ResultOK),
                        sumResultNG = g.Sum(s => s.ResultNG),
                        sumUpStreamTime = TimeSpan.FromMilliseconds((long)g.Sum(s => s.UpStreamWait.TotalMilliseconds)),
                        sumDownStreamTime = TimeSpan.FromMilliseconds((long)g.Sum(s => s.DownStreamWait.TotalMilliseconds)),
                        sumIdleTime = TimeSpan.FromMilliseconds((long)g.Sum(s => s.IdleTime.TotalMilliseconds)),
                        sumRunningTime = TimeSpan.FromMilliseconds((long)g.Sum(s => s.RunningTime.TotalMilliseconds)),
                    }).FirstOrDefault();
                if (result != null)
                {
                    // The Total row has no RowNum and an empty date; its CurrentTime "Total" is
                    // how the live hour update finds it.
                    newData.Add(new ProductionReportModel()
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
                        Efficency = GetEfficency(result.sumIdleTime + result.sumUpStreamTime + result.sumDownStreamTime, result.sumRunningTime)
                    });
                }

                // Rows are swapped on the UI thread, since this method runs off it when called
                // through LoadAsync.
                DgvMain.BeginInvoke(() =>
                {
                    _dataList.Clear();
                    newData.ForEach(x => _dataList.Add(x));
                    _dataList.ResetBindings();
                });

                await _ucReportPage.SetButtonEnable();
                #endregion
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                SetCursor(Cursors.Default);
                IsLoading = false;
            }
        }

        /// <summary>
        /// Builds the chart rows. Unlike the report it uses the joined picker range directly,
        /// counts only SettingChange segments as idle and only NormalOperation segments as running,
        /// leaves waits out of efficiency and adds no Total row. It returns null after showing a
        /// message when start is after end or an exception occurs; the caller treats null as no
        /// chart.
        /// </summary>
        public async Task<List<ProductionReportModel>> LoadChartListAsync()
        {
            try
            {
                DateTime startTime = DateTime.Parse(string.Format("{0:yyyy-MM-dd} {1:HH:mm:ss}", this.dtpStartDate.Value, this.dtpStartTime.Value));
                DateTime endTime = DateTime.Parse(string.Format("{0:yyyy-MM-dd} {1:HH:mm:ss}", this.dtpEndDate.Value, this.dtpEndTime.Value));
                if (startTime > endTime)
                {
                    this.ShowMsg(GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), "MessageWarning6", "Message"),
                        GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), "MessageWarning6", "Title"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

                Stopwatch sw = new Stopwatch();
                sw.Start();

                var processDataList = GetProcessUPHList(startTime, endTime);
                if (processDataList.Count <= 0) processDataList = GetProcessDataList(startTime, endTime);
                var linkWaitList = GetLinkWaitList(startTime, endTime);
                var eqpStatusList = GetEQPStatusList(startTime, endTime);

                List<ProductionReportModel> chartList = new List<ProductionReportModel>();
                int pCount = _reportPageModel.PreviousCount;
                int rNum = 1;
                DateTime intStartTime = DateTime.Parse($"{startTime:yyyy-MM-dd HH}:{GlobalManager.Instance.DispConfig.Work.Gradation}:00");
                for (DateTime dt = intStartTime; dt < endTime; dt = dt.AddHours(1))
                {
                    string iDate = dt.ToString("yyyy-MM-dd");
                    string iTime = $"{dt.Hour:00}:{GlobalManager.Instance.DispConfig.Work.Gradation}";
                    string _iTime = $"{dt.Hour:00}{GlobalManager.Instance.DispConfig.Work.Gradation}";

                    var sTime = DateTime.Parse($"{dt:yyyy-MM-dd HH}:{GlobalManager.Instance.DispConfig.Work.Gradation}:00");
                    var eTime = DateTime.Parse($"{dt.AddHours(1):yyyy-MM-dd HH}:{GlobalManager.Instance.DispConfig.Work.Gradation}:00");
                    var upStreamList = linkWaitList.UpStreamList.Where(w => w.WaitStartTime >= sTime && w.WaitEndTime <= eTime).ToList();
                    var downStreamList = linkWaitList.DownStreamList.Where(w => w.WaitStartTime >= sTime && w.WaitEndTime <= eTime).ToList();
                    var upStreamTime = TimeSpan.FromMilliseconds((long)upStreamList.Sum(s => s.DurationTimeSpan?.TotalMilliseconds));
                    var downStreamTime = TimeSpan.FromMilliseconds((long)downStreamList.Sum(s => s.DurationTimeSpan?.TotalMilliseconds));
                    // Example: 30 min NormalOperation and 10 min SettingChange in a bucket give
                    // efficiency 30 / 40 = 75.
                    var idleList = eqpStatusList.Where(w => w.Status.Equals(EQPStatusType.SettingChange) && w.StartTime >= sTime && w.EndTime <= eTime).ToList();
                    var runList = eqpStatusList.Where(w => w.Status.Equals(EQPStatusType.NormalOperation) && w.StartTime >= sTime && w.EndTime <= eTime).ToList();
                    var idleTime = TimeSpan.FromMilliseconds((long)idleList.Sum(s => s.DurationTimeSpan.TotalMilliseconds));
                    var runningTime = TimeSpan.FromMilliseconds((long)runList.Sum(s => s.DurationTimeSpan.TotalMilliseconds));

                    var totals = processDataList.FirstOrDefault(f =>
                            !string.IsNullOrEmpty(f.CurrentDate) &&
                            !string.IsNullOrEmpty(f.CurrentTime) &&
                            f.CurrentDate.Equals(iDate) &&
                            f.CurrentTime.Contains(_iTime)
                            );
                    if (totals == null)
                    {
                        chartList.Add(new ProductionReportModel()
                        {
                            RowNum = pCount + rNum,
                            CurrentDate = dt.ToString("yyyy-MM-dd"),
                            CurrentTime = iTime,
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
                        totals.CurrentTime = iTime;
                        totals.RowNum = pCount + rNum;
                        totals.Yield = GetYield(totals.ResultOK, totals.ResultNG);
                        totals.UpStreamWait = upStreamTime;
                        totals.DownStreamWait = downStreamTime;
                        totals.IdleTime = idleTime;
                        totals.RunningTime = runningTime;
                        totals.Efficency = GetEfficency(idleTime, runningTime);
                        chartList.Add(totals);
                    }
                    // rNum advances once per bucket, after either branch.
                    rNum++;
                }

                // Nothing else is awaited, so the whole method runs synchronously on the calling
                // thread and its task is complete when it returns.
                await Task.CompletedTask;

                sw.Stop();
                _logger?.LogInformation($"LoadChartListAsync:{sw.ElapsedMilliseconds}ms ，{chartList.Count}条记录。");
                return chartList;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);

                this.ShowMsg(string.Format(GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), "MessageWarning7", "Message"), ex.Message),
                        GlobalInternationalizationManager.Language.Get(LangModule, nameof(UcProductionReport), "MessageWarning7", "Title"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Counts process results per creation minute, ProcessResult 0 as OK and 1 as NG, for
        /// processes that start at or after startTime and end at or before endTime, then folds the
        /// minutes into Gradation buckets. On any failure, including a Gradation that is not an
        /// integer, it logs and returns an empty list.
        /// </summary>
        private List<ProductionReportModel> GetProcessDataList(DateTime startTime, DateTime endTime)
        {
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();

                var dataSQL = new StringBuilder();
                dataSQL.Append("SELECT strftime('%Y-%m-%d',CreationTime) AS CurrentDate,strftime('%H:%M',CreationTime) AS CurrentTime,")
                    .Append("sum(case when ProcessResult=0 then 1 else 0 end) AS ResultOK,")
                    .Append("sum(case when ProcessResult=1 then 1 else 0 end) AS ResultNG ")
                    .Append("FROM ProcessDataEntity ")
                    .Append("WHERE ProcessStartTime >= @StartTime AND ProcessEndTime <= @EndTime GROUP BY CurrentDate,CurrentTime");
                var result = GlobalManager.Instance.FreeSql.Select<ProcessDataEntity>()
                    .WithSql(dataSQL.ToString(), new { StartTime = startTime, EndTime = endTime })
                    .ToList<ProductionReportModel>("CurrentDate,CurrentTime,ResultOK,ResultNG");

                //分钟刻度处理
                int minuteGradation = int.Parse(GlobalManager.Instance.DispConfig.Work.Gradation);
                // Maps a minute "HH:mm" to the Gradation bucket that contains it, as "hhmm"
                // without a colon. Minutes before the Gradation minute belong to the previous
                // hour's bucket. Example with Gradation 30: 08:15 becomes "0730" and 08:45 becomes
                // "0830". After midnight that bucket is the previous day's: 00:15 becomes "2330",
                // and the row's CurrentDate moves back one day.
                var dateTimeFunc = new Func<ProductionReportModel, (string iTime, int resOK, int resNG)>((item) =>
                {
                    //小时换算成刻度
                    var _tmpTime = item.CurrentTime.Split(':');
                    // CurrentTime arrives from the query as "HH:mm"; both parts are parsed as
                    // integers.
                    var _h = int.Parse(_tmpTime[0]);
                    var _m = int.Parse(_tmpTime[1]);
                    TimeSpan _startTime = new TimeSpan(_h, _m, 0);
                    TimeSpan _endTime = new TimeSpan(_h, minuteGradation, 0);
                    // Only minutes before the Gradation minute shift back an hour; 08:30 with
                    // Gradation 30 stays "0830".
                    if (_startTime < _endTime)
                    {
                        _endTime -= new TimeSpan(1, 0, 0);
                        if (_endTime < TimeSpan.Zero)
                        {
                            _endTime += new TimeSpan(24, 0, 0);
                            item.CurrentDate = DateTime.Parse(item.CurrentDate).AddDays(-1).ToString("yyyy-MM-dd");
                        }
                    }
                    // "hhmm" gives the TimeSpan's two-digit hours and minutes with no separator.
                    return (_endTime.ToString(@"hhmm"), item.ResultOK, item.ResultNG);
                });
                // Merges consecutive minute rows of the same bucket and date into the earlier row
                // and removes the later one. Only neighbours are compared, so rows of one bucket
                // must arrive next to each other.
                if (result.Count > 0)
                {
                    // The first row is converted alone because the loop compares each row with its
                    // already converted predecessor.
                    var tmpResult = dateTimeFunc(result[0]);
                    result[0].CurrentTime = tmpResult.iTime;
                    result[0].ResultOK = tmpResult.resOK;
                    result[0].ResultNG = tmpResult.resNG;
                    int i = 1;
                    while (i < result.Count)
                    {
                        tmpResult = dateTimeFunc(result[i]);
                        // dateTimeFunc has already moved the current row's CurrentDate back a day
                        // where needed, so the date test sees the bucket date. Example with
                        // Gradation 30: rows 08:31 with 3 OK and 08:50 with 2 OK both map to
                        // "0830", the first ends with 5 OK and the second is removed; i is not
                        // advanced after a removal, so the next row moves into index i.
                        if (result[i - 1].CurrentTime != tmpResult.iTime || result[i - 1].CurrentDate != result[i].CurrentDate)
                        {
                            result[i].CurrentTime = tmpResult.iTime;
                            result[i].ResultOK = tmpResult.resOK;
                            result[i].ResultNG = tmpResult.resNG;
                            i++;
                        }
                        else
                        {
                            result[i - 1].ResultOK += tmpResult.resOK;
                            result[i - 1].ResultNG += tmpResult.resNG;
                            result.RemoveAt(i);
                        }
                    }
                }

                sw.Stop();
                _logger?.LogInformation($"GetProcessDataList:{sw.ElapsedMilliseconds}ms ，{result.Count}条记录。");

                return result;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);

                return new List<ProductionReportModel>();
            }
        }
        #endregion

        #region UPH
        /// <summary>
        /// Live update of one row. Item1 is the UPH group's start, Item2 the OK count and Item3 the
        /// NG count. A row matches only when its CurrentTime equals Item1 as "HH:mm", the bucket
        /// start at the Gradation minute. Otherwise nothing changes. The rows are read and changed
        /// on the UI thread, where a load refills them.
        /// </summary>
        private void ProcessUPHManager_OnHourUPHRefresh(object sender, Tuple<DateTime, int, int> e)
        {
            try
            {
                // Raised off the UI thread, the handler re-posts itself to it and returns.
                if (DgvMain.InvokeRequired)
                {
                    DgvMain.BeginInvoke(() => ProcessUPHManager_OnHourUPHRefresh(sender, e));
                    return;
                }
                var newData = _dataList.Where(x => x.CurrentDate == e.Item1.ToString("yyyy-MM-dd") && x.CurrentTime == e.Item1.ToString("HH:mm")).FirstOrDefault();
                if (newData != null)
                {
                    // First throws when no Total row exists, which the catch logs; a load adds one
                    // whenever it produced any row.
                    var totals = _dataList.Where(x => x.CurrentTime == "Total").First();
                    newData.ResultOK = e.Item2;
                    newData.ResultNG = e.Item3;
                    newData.Yield = GetYield(e.Item2, e.Item3);
                    // Sums every row but the last, which is the Total row. Only counts and yield
                    // are refreshed; times and efficiency keep their loaded values.
                    totals.ResultOK = _dataList.Take(_dataList.Count - 1).Sum(s => s.ResultOK);
                    totals.ResultNG = _dataList.Take(_dataList.Count - 1).Sum(s => s.ResultNG);
                    totals.Yield = GetYield(totals.ResultOK, totals.ResultNG);

                    DgvMain.BeginInvoke(() =>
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
        /// Reads the stored OK and NG quantities per UPH group with CreationTime between the
        /// bounds, both inclusive. CurrentTime holds the group value as text, which the report
        /// loops match with Contains. A failure gives an empty list, which makes callers fall back
        /// to GetProcessDataList.
        /// </summary>
        private List<ProductionReportModel> GetProcessUPHList(DateTime startTime, DateTime endTime)
        {
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();

                var dataSQL = new StringBuilder();
                dataSQL.Append("SELECT strftime('%Y-%m-%d',CreationTime) AS CurrentDate,CAST(UPHGroup AS TEXT) AS CurrentTime,")
                    .Append("OKQuantity AS ResultOK,NGQuantity AS ResultNG ")
                    .Append("FROM ProcessUPHEntity ")
                    .Append("WHERE CreationTime BETWEEN @StartTime AND @EndTime");
                var result = GlobalManager.Instance.FreeSql.Select<ProcessUPHEntity>()
                    .WithSql(dataSQL.ToString(), new { StartTime = startTime, EndTime = endTime })
                    .ToList<ProductionReportModel>("CurrentDate,CurrentTime,ResultOK,ResultNG");

                sw.Stop();
                _logger?.LogInformation($"GetProcessUPHList:{sw.ElapsedMilliseconds}ms ，{result.Count}条记录。");

                return result;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);

                return new List<ProductionReportModel>();
            }
        }
        #endregion

        /// <summary>
        /// Turns status change records into contiguous segments over the range, each with the
        /// status in force, a start, an end and a duration. It reads the changes in the range and
        /// the last one before it, and adds a mark at each bucket start so segments are split where
        /// buckets meet. A failure logs and returns an empty list.
        /// </summary>
        private List<EQPStatusRecordsModel<EQPStatusType>> GetEQPStatusList(DateTime startTime, DateTime endTime)
        {
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();

                var rangeSql = new StringBuilder();
                // Changes at or after startTime and before endTime, oldest first.
                rangeSql.Append("SELECT t.CurrentTime,t.Status FROM EQPCurrentStatusEntity t ");
                rangeSql.Append("WHERE t.CurrentTime >= @StartTime AND t.CurrentTime < @EndTime ");
                rangeSql.Append("ORDER BY t.CurrentTime ASC");
                var resultList = GlobalManager.Instance.FreeSql.Select<EQPCurrentStatusEntity>()
                    .WithSql(rangeSql.ToString(), new { StartTime = startTime, EndTime = endTime })
                    .ToList<EQPCurrentStatusEntity>("CurrentTime,Status");

                var firstSql = new StringBuilder();
                firstSql.Append("SELECT t.CurrentTime,t.Status FROM EQPCurrentStatusEntity t ");
                firstSql.Append("WHERE t.CurrentTime < @StartTime ");
                // Picks the row with the highest Id among those before startTime.
                firstSql.Append("ORDER BY t.Id DESC LIMIT 1");
                var firstList = GlobalManager.Instance.FreeSql.Select<EQPCurrentStatusEntity>()
                    .WithSql(firstSql.ToString(), new { StartTime = startTime })
                    .ToList<EQPCurrentStatusEntity>("CurrentTime,Status");
                if (firstList.Count > 0)
                {
                    var dt = firstList.First().CurrentTime;
                    dt = dt.Date;
                    // That record joins the search list only when it falls on startTime's calendar
                    // date; its status is still given to the first mark below either way.
                    if (dt.CompareTo(startTime.Date) == 0) resultList.Insert(0, firstList.First());
                }

                List<EQPCurrentStatusEntity> newList = new List<EQPCurrentStatusEntity>();
                DateTime intStartTime = DateTime.Parse($"{startTime:yyyy-MM-dd HH}:{GlobalManager.Instance.DispConfig.Work.Gradation}:00");
                // Hour marks run from the first bucket start to one hour past endTime. Example
                // with Gradation "30", start 07:45 and end 10:00: 07:30, 08:30, 09:30 and 10:30. A
                // mark is added only when some fetched record lies at or before it, and takes the
                // status of the latest such record, the one in force at the mark.
                for (DateTime dt = intStartTime; dt <= endTime.AddHours(1); dt = dt.AddHours(1))
                {
                    DateTime tmpTime = DateTime.Parse($"{dt:yyyy-MM-dd HH}:{GlobalManager.Instance.DispConfig.Work.Gradation}:00");
                    var tmp = resultList.LastOrDefault(f => f.CurrentTime <= tmpTime);
                    if (tmp != null)
                    {
                        newList.Add(new EQPCurrentStatusEntity()
                        {
                            CurrentTime = tmpTime,
                            Status = tmp.Status
                        });
                    }
                }
                // The earliest point takes the status in force before the range, overriding the
                // one found for it above.
                if (firstList.Count > 0 && newList.Count > 0) newList[0].Status = firstList.First().Status;
                resultList.ForEach(item =>
                {
                    // Records at exactly endTime are taken here, though the range query only
                    // returned records before it.
                    if (item.CurrentTime >= startTime && item.CurrentTime <= endTime)
                    {
                        newList.Add(item);
                    }
                });

                newList.Sort((a, b) => a.CurrentTime.CompareTo(b.CurrentTime));
                var result = new List<EQPStatusRecordsModel<EQPStatusType>>();
                // Example with Gradation 30, start 07:45, end 10:00, a same-day change to status A
                // at 07:00 and changes to B at 08:00 and A at 09:00: sorted points 07:30 A, 08:00
                // B, 08:30 B, 09:00 A, 09:30 A, 10:30 A. The first point moves to 07:45 and gives
                // a zero-length segment, then 07:45-08:00 A, 08:00-08:30 B, 08:30-09:00 B,
                // 09:00-09:30 A and, cut at the end, 09:30-10:00 A.
                for (int i = 0; i < newList.Count; i++)
                {
                    DateTime _sTime;
                    DateTime _eTime;
                    EQPStatusType _status;

                    // The first point only anchors the range at startTime; its segment has zero
                    // length.
                    if (i == 0)
                    {
                        newList[i].CurrentTime = startTime;
                        _sTime = newList[i].CurrentTime;
                        _eTime = newList[i].CurrentTime;
                        _status = (EQPStatusType)newList[i].Status;
                    }
                    else if (i == newList.Count - 1)
                    {
                        // The last point may be a mark past endTime; the final segment is then cut
                        // at endTime.
                        if (newList[i - 1].CurrentTime < endTime && newList[i].CurrentTime > endTime)
                        {
                            _sTime = newList[i - 1].CurrentTime;
                            _eTime = endTime;
                        }
                        else
                        {
                            _sTime = newList[i - 1].CurrentTime;
                            _eTime = newList[i].CurrentTime;
                        }
                        _status = (EQPStatusType)newList[i - 1].Status;
                    }
                    else
                    {
                        _sTime = newList[i - 1].CurrentTime;
                        _eTime = newList[i].CurrentTime;
                        _status = (EQPStatusType)newList[i - 1].Status;
                    }

                    result.Add(new EQPStatusRecordsModel<EQPStatusType>()
                    {
                        Status = _status,
                        StartTime = _sTime,
                        EndTime = _eTime,
                        DurationTimeSpan = _eTime - _sTime
                    });
                }

                sw.Stop();
                _logger?.LogInformation($"GetEQPStatusList:{sw.ElapsedMilliseconds}ms ，{resultList.Count}条记录。");
                return result;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);

                return new List<EQPStatusRecordsModel<EQPStatusType>>();
            }
        }

        /// <summary>
        /// Marked Obsolete. Splits waits into pieces bounded by Gradation marks and merges pieces
        /// that start in the same hour of the same day into one entry per stream.
        /// </summary>
        [Obsolete]
        private LinkWaitListModel _GetLinkWaitList(DateTime startTime, DateTime endTime)
        {
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();

                List<LinkWaitModel> uResults = new List<LinkWaitModel>();
                List<LinkWaitModel> dResults = new List<LinkWaitModel>();

                string uSql = GlobalManager.Instance.FreeSql.Select<LinkWaitEntity>()
                    .Where(w => w.CreationTime >= startTime && w.CreationTime <= endTime && w.WaitStartTime != null && w.WaitEndTime != null && w.LinkType == LinkType.UpStream)
                    .ToSql();
                var U_Results = GlobalManager.Instance.FreeSql.Select<LinkWaitEntity>()
                    .WithSql(uSql).OrderBy(w => w.CreationTime)
                    .ToList<LinkWaitModel>("LinkType,WaitStartTime,WaitEndTime")
                    .Distinct(new LinkWaitComparator()).ToList();

                string dSql = GlobalManager.Instance.FreeSql.Select<LinkWaitEntity>()
                    .Where(w => w.CreationTime >= startTime && w.CreationTime <= endTime && w.WaitStartTime != null && w.WaitEndTime != null && w.LinkType == LinkType.DownStream)
                    .ToSql();
                var D_Results = GlobalManager.Instance.FreeSql.Select<LinkWaitEntity>()
                    .WithSql(dSql).OrderBy(w => w.CreationTime)
                    .ToList<LinkWaitModel>("LinkType,WaitStartTime,WaitEndTime")
                    .Distinct(new LinkWaitComparator()).ToList();

                //处理跨天数据
                List<LinkWaitModel> errList = new List<LinkWaitModel>();
                for (int i = 0; i < U_Results.Count - 1; i++)
                {
                    if (U_Results[i].WaitEndTime > U_Results[i + 1].WaitStartTime)
                    {
                        errList.Add(U_Results[i]);
                    }
                }
                U_Results.RemoveAll(x => errList.Contains(x));
                errList.Clear();
                for (int i = 0; i < D_Results.Count - 1; i++)
                {
                    if (D_Results[i].WaitEndTime > D_Results[i + 1].WaitStartTime)
                    {
                        errList.Add(D_Results[i]);
                    }
                }
                D_Results.RemoveAll(x => errList.Contains(x));

                //结果处理添加工作天
                var TimeAddWork = new Action<LinkWaitModel, List<LinkWaitModel>>((item, group) =>
                {
                    var lastData = group.LastOrDefault();
                    if (lastData != null && lastData.WaitStartTime.Date == item.WaitStartTime.Date && lastData.WaitStartTime.Hour == item.WaitStartTime.Hour)
                    {
                        if (lastData.WaitEndTime.Value < item.WaitStartTime)
                        {
                            lastData.WaitEndTime = item.WaitEndTime;
                            lastData.DurationTimeSpan += item.WaitEndTime - item.WaitStartTime;
                        }
                        else
                        {
                            if (FreeSqlGlobalExpressionCallExtensions.BetweenEnd(item.WaitStartTime, lastData.WaitStartTime, (DateTime)lastData.WaitEndTime) &&
                                item.WaitEndTime > lastData.WaitEndTime)
                            {
                                lastData.DurationTimeSpan += item.WaitEndTime - lastData.WaitEndTime;
                                lastData.WaitEndTime = item.WaitEndTime;
                            }
                            else
                            {
                                lastData.WaitStartTime = item.WaitStartTime;
                                lastData.DurationTimeSpan += item.WaitEndTime - item.WaitStartTime;
                            }
                        }
                    }
                    else
                    {
                        group.Add(
                                new LinkWaitModel()
                                {
                                    LinkType = item.LinkType,
                                    WaitStartTime = item.WaitStartTime,
                                    WaitEndTime = item.WaitEndTime,
                                    DurationTimeSpan = item.WaitEndTime - item.WaitStartTime
                                });
                    }
                });
                //时间拆分，按小时为单位
                var TimeMergeWork = new Action<LinkWaitModel, List<LinkWaitModel>>((item, group) =>
                {
                    if (item.WaitEndTime == null)
                    {
                        var sTime = item.WaitStartTime < startTime ? startTime : item.WaitStartTime;
                        var eTimeNow = DateTime.Now < endTime ? DateTime.Now : endTime;
                        for (; sTime < endTime;)
                        {
                            var eTime = DateTime.Parse($"{sTime.AddHours(1):yyyy-MM-dd HH}:{GlobalManager.Instance.DispConfig.Work.Gradation}:00");
                            eTime = eTime < eTimeNow ? eTime : eTimeNow;
                            TimeAddWork(new LinkWaitModel()
                            {
                                LinkType = item.LinkType,
                                WaitStartTime = sTime,
                                WaitEndTime = eTime
                            }, group);
                            sTime = eTime;
                        }
                    }
                    else if ((item.WaitEndTime - item.WaitStartTime).Value.TotalHours > 1)
                    {
                        var sTime = item.WaitStartTime < startTime ? startTime : item.WaitStartTime;
                        for (; sTime < item.WaitEndTime;)
                        {
                            var eTime = DateTime.Parse($"{sTime.AddHours(1):yyyy-MM-dd HH}:{GlobalManager.Instance.DispConfig.Work.Gradation}:00");
                            eTime = eTime < item.WaitEndTime ? eTime : item.WaitEndTime.Value;
                            TimeAddWork(new LinkWaitModel()
                            {
                                LinkType = item.LinkType,
                                WaitStartTime = sTime,
                                WaitEndTime = eTime
                            }, group);
                            sTime = eTime;
                        }
                    }
                    else if (item.WaitEndTime.Value.Hour > item.WaitStartTime.Hour || item.WaitEndTime.Value.Date > item.WaitStartTime.Date)
                    {
                        var sTime = item.WaitStartTime < startTime ? startTime : item.WaitStartTime;
                        for (; sTime < item.WaitEndTime;)
                        {
                            var eTime = DateTime.Parse($"{sTime.AddHours(1):yyyy-MM-dd HH}:{GlobalManager.Instance.DispConfig.Work.Gradation}:00");
                            eTime = eTime < item.WaitEndTime ? eTime : item.WaitEndTime.Value;
                            TimeAddWork(new LinkWaitModel()
                            {
                                LinkType = item.LinkType,
                                WaitStartTime = sTime,
                                WaitEndTime = eTime
                            }, group);
                            sTime = eTime;
                        }
                    }
                    else
                    {
                        TimeAddWork(item, group);
                    }
                });
                U_Results.ForEach(item =>
                {
                    TimeMergeWork(item, uResults);
                });
                D_Results.ForEach(item =>
                {
                    TimeMergeWork(item, dResults);
                });

                sw.Stop();
                _logger?.LogInformation($"GetLinkWaitList:{sw.ElapsedMilliseconds}ms ，上游{uResults.Count}条记录，下游{dResults.Count}条记录。");
                return new LinkWaitListModel() { UpStreamList = uResults, DownStreamList = dResults };
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);

                return new LinkWaitListModel();
            }
        }

        /// <summary>
        /// Sums upstream and downstream wait time per hour bucket, using waits with both ends set
        /// and CreationTime in the range, ordered by CreationTime and de-duplicated with
        /// LinkWaitComparator. It returns one entry per bucket and stream spanning one hour, with
        /// the summed time as DurationTimeSpan. A failure logs and returns a new LinkWaitListModel.
        /// </summary>
        private LinkWaitListModel GetLinkWaitList(DateTime startTime, DateTime endTime)
        {
            try
            {
                // Maps each bucket start to running totals under "UpStream" and "DownStream".
                Dictionary<DateTime, Dictionary<string, TimeSpan>> dic = new Dictionary<DateTime, Dictionary<string, TimeSpan>>();
                string uSql = GlobalManager.Instance.FreeSql.Select<LinkWaitEntity>()
                    .Where(w => w.CreationTime >= startTime && w.CreationTime <= endTime && w.WaitStartTime != null && w.WaitEndTime != null && w.LinkType == LinkType.UpStream)
                    .ToSql();
                var uResults = GlobalManager.Instance.FreeSql.Select<LinkWaitEntity>()
                    .WithSql(uSql).OrderBy(w => w.CreationTime)
                    .ToList<LinkWaitModel>("LinkType,WaitStartTime,WaitEndTime")
                    .Distinct(new LinkWaitComparator()).ToList();

                string dSql = GlobalManager.Instance.FreeSql.Select<LinkWaitEntity>()
                    .Where(w => w.CreationTime >= startTime && w.CreationTime <= endTime && w.WaitStartTime != null && w.WaitEndTime != null && w.LinkType == LinkType.DownStream)
                    .ToSql();
                var dResults = GlobalManager.Instance.FreeSql.Select<LinkWaitEntity>()
                    .WithSql(dSql).OrderBy(w => w.CreationTime)
                    .ToList<LinkWaitModel>("LinkType,WaitStartTime,WaitEndTime")
                    .Distinct(new LinkWaitComparator()).ToList();

                List<LinkWaitModel> errList = new List<LinkWaitModel>();
                // A wait whose end passes the next wait's start is dropped and the later one kept.
                // Example: 08:00-08:20 followed by 08:10-08:30 keeps only the second. Only
                // neighbours in CreationTime order are compared.
                for (int i = 0; i < uResults.Count - 1; i++)
                {
                    if (uResults[i].WaitEndTime > uResults[i + 1].WaitStartTime)
                    {
                        errList.Add(uResults[i]);
                    }
                }
                uResults.RemoveAll(x => errList.Contains(x));
                errList.Clear();
                for (int i = 0; i < dResults.Count - 1; i++)
                {
                    if (dResults[i].WaitEndTime > dResults[i + 1].WaitStartTime)
                    {
                        errList.Add(dResults[i]);
                    }
                }
                dResults.RemoveAll(x => errList.Contains(x));
                errList.Clear();

                // Example with Gradation 30, start 07:45 and end 10:00: keys 07:30, 08:30 and
                // 09:30, the same buckets the report loop walks. The end is cut to whole minutes
                // before comparing.
                DateTime sTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour, int.Parse(GlobalManager.Instance.DispConfig.Work.Gradation), 0);
                DateTime eTime = new DateTime(endTime.Year, endTime.Month, endTime.Day, endTime.Hour, endTime.Minute, 0);
                for (; sTime < eTime; sTime = sTime.AddHours(1))
                {
                    dic.Add(sTime, new Dictionary<string, TimeSpan>() { { "UpStream", TimeSpan.Zero }, { "DownStream", TimeSpan.Zero } });
                }
                // Two-pointer walk. ui and di carry over between buckets, so each wait is visited
                // once. It assumes waits are in start order. A wait that starts before the current
                // bucket (before the first one, when startTime is past the Gradation minute) keeps
                // only its part inside the bucket, or is passed over when it ends before it. The
                // first wait that starts after the current bucket ends that bucket's scan.
                int ui = 0, di = 0;
                for (int i = 0; i < dic.Count; i++)
                {
                    var item = dic.ElementAt(i);
                    for (; ui < uResults.Count; ui++)
                    {
                        var work = uResults[ui];
                        // A wait running across the bucket start is clipped to start there, so
                        // only its part inside the bucket counts.
                        if (work.WaitStartTime < item.Key && work.WaitEndTime > item.Key) work.WaitStartTime = item.Key;
                        if (work.WaitStartTime >= item.Key && work.WaitStartTime < item.Key.AddHours(1))
                        {
                            // A wait ending past the bucket is split: its part up to the next
                            // bucket start counts here and the rest is inserted right after it,
                            // where the next bucket's scan picks it up. Example in bucket 08:30:
                            // 09:10-09:50 adds 20 min here and 09:30-09:50 goes to the 09:30
                            // bucket.
                            if (work.WaitEndTime <= item.Key.AddHours(1))
                            {
                                item.Value["UpStream"] += work.WaitEndTime.Value - work.WaitStartTime;
                            }
                            else
                            {
                                var ext_time = work.WaitEndTime.Value;
                                uResults.Insert(ui + 1, new LinkWaitModel() { LinkType = LinkType.UpStream, WaitStartTime = item.Key.AddHours(1), WaitEndTime = ext_time });
                                work.WaitEndTime = item.Key.AddHours(1);
                                item.Value["UpStream"] += work.WaitEndTime.Value - work.WaitStartTime;
                            }
                        }
                        else if (work.WaitStartTime >= item.Key) break;
                    }

                    // Same walk for downstream waits, with their own index di.
                    for (; di < dResults.Count; di++)
                    {
                        var work = dResults[di];
                        if (work.WaitStartTime < item.Key && work.WaitEndTime > item.Key) work.WaitStartTime = item.Key;
                        if (work.WaitStartTime >= item.Key && work.WaitStartTime < item.Key.AddHours(1))
                        {
                            if (work.WaitEndTime <= item.Key.AddHours(1))
                            {
                                item.Value["DownStream"] += work.WaitEndTime.Value - work.WaitStartTime;
                            }
                            else
                            {
                                var ext_time = work.WaitEndTime.Value;
                                dResults.Insert(di + 1, new LinkWaitModel() { LinkType = LinkType.DownStream, WaitStartTime = item.Key.AddHours(1), WaitEndTime = ext_time });
                                work.WaitEndTime = item.Key.AddHours(1);
                                item.Value["DownStream"] += work.WaitEndTime.Value - work.WaitStartTime;
                            }
                        }
                        else if (work.WaitStartTime >= item.Key) break;
                    }
                }

                List<LinkWaitModel> resultList_u = new List<LinkWaitModel>();
                List<LinkWaitModel> resultList_d = new List<LinkWaitModel>();
                foreach (var item in dic)
                {
                    // Index 0 of each bucket's dictionary is read as UpStream and index 1 as
                    // DownStream.
                    resultList_u.Add(new LinkWaitModel() { WaitStartTime = item.Key, WaitEndTime = item.Key.AddHours(1), DurationTimeSpan = item.Value.ElementAt(0).Value, LinkType = LinkType.UpStream });
                    resultList_d.Add(new LinkWaitModel() { WaitStartTime = item.Key, WaitEndTime = item.Key.AddHours(1), DurationTimeSpan = item.Value.ElementAt(1).Value, LinkType = LinkType.DownStream });
                }

                return new LinkWaitListModel() { UpStreamList = resultList_u, DownStreamList = resultList_d };
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);

                return new LinkWaitListModel();
            }
        }

        /// <summary>
        /// OK share of all results as a percentage rounded to two places; 0 when there are no
        /// results. Example: 45 OK and 5 NG give 90. Math.Round without a mode rounds halves to
        /// even.
        /// </summary>
        private double GetYield(int resOK, int resNG)
        {
            try
            {
                double res = 0;
                double ok = Convert.ToDouble(resOK);
                double ng = Convert.ToDouble(resNG);
                if (ok + ng != 0)
                {
                    res = Math.Round(ok / (ok + ng) * 100, 2);
                }
                return res;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
                return 0;
            }
        }

        /// <summary>
        /// Running share of idle plus running time as a percentage rounded to two places; 0 when
        /// both are zero. Example: 20 min idle and 40 min running give 66.67. The report passes the
        /// waits inside the idle argument, the chart does not.
        /// </summary>
        private double GetEfficency(TimeSpan idleTime, TimeSpan runningTime)
        {
            try
            {
                double res = 0;
                double idle = idleTime.TotalMilliseconds;
                double running = runningTime.TotalMilliseconds;
                if (idle + running != 0)
                {
                    res = Math.Round(running / (running + idle) * 100, 2);
                }
                return res;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                _logger?.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
                return 0;
            }
        }

        private bool IsLoading { get { lock (lockObj) { return _loading; } } set { lock (lockObj) { _loading = value; } } }
        private bool IsWaiting { get { lock (lockObj) { return _waiting; } } set { lock (lockObj) { _waiting = value; } } }
        /// <summary>
        /// Called when a report load begins: marks it running and clears a queued reload, so the
        /// queued task finds nothing left to do.
        /// </summary>
        private void StartLoad()
        {
            lock (lockObj)
            {
                _loading = true;
                _waiting = false;
            }
        }
        /// <summary>
        /// True while a load that was already running when a reload got queued is still going; the
        /// queued task polls this.
        /// </summary>
        private bool LoadingPlsWait()
        {
            lock (lockObj) { return _loading && _waiting; }
        }
        /// <summary>
        /// Claims the single reload slot: true only for the caller that switches _waiting from
        /// false to true, so later events are dropped until a load starts and clears it.
        /// </summary>
        private bool ICanLoad()
        {
            lock (lockObj)
            {
                if (!_waiting)
                {
                    _waiting = true;
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Example: a clear event at 0 s queues a task and another at 1 s is dropped; at 3 s, with
        /// no load running, the task loads and StartLoad clears the flag. If the pager starts a
        /// load at 2 s instead, its StartLoad clears the flag and the task loads nothing.
        /// </summary>
        private void ReloadOnce()
        {
            if (ICanLoad())
            {
                Task.Run(async () =>
                {
                    await Task.Delay(3000);
                    // Waits only while a load runs and the reload is still queued; afterwards the
                    // reload runs only if it is still queued.
                    while (LoadingPlsWait()) { await Task.Delay(1000); }
                    if (IsWaiting) await this.LoadAsync();
                });
            }
        }

        #region 组件设计
        /// <summary>
        /// Designer container, disposed with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a two-row header table with the range pickers, the shift combo and both
        /// buttons, the grid filling the middle and a footer panel that receives the pager. The
        /// four time columns use the TimeSpan format hh\:mm\:ss\:fff, whose hh shows hours without
        /// days, so a 25-hour total displays as 01:00:00:000.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.tlpHeader = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.BtnSearch = new System.Windows.Forms.Button();
            this.BtnChart = new System.Windows.Forms.Button();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.CbbWork = new System.Windows.Forms.ComboBox();
            this.DgvMain = new System.Windows.Forms.DataGridView();
            this.ColRowNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCurrentDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCurrentHour = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColResultOK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColResultNG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColYield = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUpStreamWait = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDownStreamWait = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIdleTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRunningTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEfficency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFooter
            // 
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(0, 605);
            this.panelFooter.Margin = new System.Windows.Forms.Padding(4);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(960, 35);
            this.panelFooter.TabIndex = 17;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dtpEndDate.CustomFormat = "";
            this.dtpEndDate.Location = new System.Drawing.Point(71, 38);
            this.dtpEndDate.Margin = new System.Windows.Forms.Padding(4);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(204, 26);
            this.dtpEndDate.TabIndex = 4;
            // 
            // tlpHeader
            // 
            this.tlpHeader.ColumnCount = 6;
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 213F));
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 133F));
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 133F));
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tlpHeader.Controls.Add(this.label1, 0, 1);
            this.tlpHeader.Controls.Add(this.label2, 0, 0);
            this.tlpHeader.Controls.Add(this.dtpStartDate, 1, 0);
            this.tlpHeader.Controls.Add(this.BtnSearch, 4, 1);
            this.tlpHeader.Controls.Add(this.BtnChart, 5, 1);
            this.tlpHeader.Controls.Add(this.dtpEndDate, 1, 1);
            this.tlpHeader.Controls.Add(this.dtpStartTime, 2, 0);
            this.tlpHeader.Controls.Add(this.dtpEndTime, 2, 1);
            this.tlpHeader.Controls.Add(this.CbbWork, 3, 0);
            this.tlpHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpHeader.Location = new System.Drawing.Point(0, 0);
            this.tlpHeader.Margin = new System.Windows.Forms.Padding(4);
            this.tlpHeader.Name = "tlpHeader";
            this.tlpHeader.RowCount = 2;
            this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHeader.Size = new System.Drawing.Size(960, 69);
            this.tlpHeader.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(4, 38);
            this.label1.Margin = new System.Windows.Forms.Padding(4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 27);
            this.label1.TabIndex = 0;
            this.label1.Text = "结束:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(4, 4);
            this.label2.Margin = new System.Windows.Forms.Padding(4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 26);
            this.label2.TabIndex = 1;
            this.label2.Text = "开始:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpStartDate.CustomFormat = "";
            this.dtpStartDate.Location = new System.Drawing.Point(71, 4);
            this.dtpStartDate.Margin = new System.Windows.Forms.Padding(4);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(205, 26);
            this.dtpStartDate.TabIndex = 3;
            // 
            // BtnSearch
            // 
            this.BtnSearch.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.BtnSearch.Location = new System.Drawing.Point(550, 35);
            this.BtnSearch.Margin = new System.Windows.Forms.Padding(4, 1, 4, 1);
            this.BtnSearch.Name = "BtnSearch";
            this.BtnSearch.Size = new System.Drawing.Size(80, 32);
            this.BtnSearch.TabIndex = 6;
            this.BtnSearch.Text = "查询";
            this.BtnSearch.UseVisualStyleBackColor = true;
            // 
            // BtnChart
            // 
            this.BtnChart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.BtnChart.Location = new System.Drawing.Point(638, 35);
            this.BtnChart.Margin = new System.Windows.Forms.Padding(4, 1, 4, 1);
            this.BtnChart.Name = "BtnChart";
            this.BtnChart.Size = new System.Drawing.Size(80, 32);
            this.BtnChart.TabIndex = 7;
            this.BtnChart.Text = "图表";
            this.BtnChart.UseVisualStyleBackColor = true;
            this.BtnChart.Click += new System.EventHandler(this.BtnChart_Click);
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpStartTime.Checked = false;
            this.dtpStartTime.CustomFormat = "HH:mm";
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(284, 4);
            this.dtpStartTime.Margin = new System.Windows.Forms.Padding(4);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Size = new System.Drawing.Size(125, 26);
            this.dtpStartTime.TabIndex = 7;
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpEndTime.CustomFormat = "HH:mm";
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndTime.Location = new System.Drawing.Point(284, 38);
            this.dtpEndTime.Margin = new System.Windows.Forms.Padding(4);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.ShowUpDown = true;
            this.dtpEndTime.Size = new System.Drawing.Size(125, 26);
            this.dtpEndTime.TabIndex = 8;
            // 
            // CbbWork
            // 
            this.CbbWork.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.CbbWork.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbbWork.FormattingEnabled = true;
            this.CbbWork.Location = new System.Drawing.Point(417, 7);
            this.CbbWork.Margin = new System.Windows.Forms.Padding(4);
            this.CbbWork.Name = "CbbWork";
            this.CbbWork.Size = new System.Drawing.Size(125, 24);
            this.CbbWork.TabIndex = 9;
            // 
            // DgvMain
            // 
            this.DgvMain.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvMain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DgvMain.ColumnHeadersHeight = 38;
            this.DgvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DgvMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColRowNum,
            this.ColCurrentDate,
            this.ColCurrentHour,
            this.ColResultOK,
            this.ColResultNG,
            this.ColYield,
            this.ColUpStreamWait,
            this.ColDownStreamWait,
            this.ColIdleTime,
            this.ColRunningTime,
            this.ColEfficency});
            this.DgvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvMain.Location = new System.Drawing.Point(0, 69);
            this.DgvMain.Margin = new System.Windows.Forms.Padding(4);
            this.DgvMain.Name = "DgvMain";
            this.DgvMain.RowHeadersVisible = false;
            this.DgvMain.RowTemplate.Height = 26;
            this.DgvMain.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvMain.Size = new System.Drawing.Size(960, 536);
            this.DgvMain.TabIndex = 15;
            // 
            // ColRowNum
            // 
            this.ColRowNum.DataPropertyName = "RowNum";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColRowNum.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColRowNum.HeaderText = "序号";
            this.ColRowNum.Name = "ColRowNum";
            this.ColRowNum.ReadOnly = true;
            this.ColRowNum.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColRowNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColRowNum.Width = 50;
            // 
            // ColCurrentDate
            // 
            this.ColCurrentDate.DataPropertyName = "CurrentDate";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColCurrentDate.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColCurrentDate.HeaderText = "日期";
            this.ColCurrentDate.Name = "ColCurrentDate";
            this.ColCurrentDate.ReadOnly = true;
            this.ColCurrentDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColCurrentDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCurrentHour
            // 
            this.ColCurrentHour.DataPropertyName = "CurrentTime";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColCurrentHour.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColCurrentHour.HeaderText = "时间段(h)";
            this.ColCurrentHour.Name = "ColCurrentHour";
            this.ColCurrentHour.ReadOnly = true;
            this.ColCurrentHour.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColCurrentHour.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColResultOK
            // 
            this.ColResultOK.DataPropertyName = "ResultOK";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColResultOK.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColResultOK.HeaderText = "产量(OK)";
            this.ColResultOK.Name = "ColResultOK";
            this.ColResultOK.ReadOnly = true;
            this.ColResultOK.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColResultOK.Width = 80;
            // 
            // ColResultNG
            // 
            this.ColResultNG.DataPropertyName = "ResultNG";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColResultNG.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColResultNG.HeaderText = "产量(NG)";
            this.ColResultNG.Name = "ColResultNG";
            this.ColResultNG.ReadOnly = true;
            this.ColResultNG.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColResultNG.Width = 80;
            // 
            // ColYield
            // 
            this.ColYield.DataPropertyName = "Yield";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            dataGridViewCellStyle7.NullValue = "0";
            this.ColYield.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColYield.HeaderText = "良率(%)";
            this.ColYield.Name = "ColYield";
            this.ColYield.ReadOnly = true;
            this.ColYield.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColYield.Width = 80;
            // 
            // ColUpStreamWait
            // 
            this.ColUpStreamWait.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColUpStreamWait.DataPropertyName = "UpStreamWait";
            dataGridViewCellStyle8.Format = "hh\\:mm\\:ss\\:fff";
            dataGridViewCellStyle8.NullValue = "00:00:00:000";
            this.ColUpStreamWait.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColUpStreamWait.HeaderText = "上游待机";
            this.ColUpStreamWait.Name = "ColUpStreamWait";
            this.ColUpStreamWait.ReadOnly = true;
            this.ColUpStreamWait.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDownStreamWait
            // 
            this.ColDownStreamWait.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDownStreamWait.DataPropertyName = "DownStreamWait";
            dataGridViewCellStyle9.Format = "hh\\:mm\\:ss\\:fff";
            dataGridViewCellStyle9.NullValue = "00:00:00:000";
            this.ColDownStreamWait.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColDownStreamWait.HeaderText = "下游待机";
            this.ColDownStreamWait.Name = "ColDownStreamWait";
            this.ColDownStreamWait.ReadOnly = true;
            this.ColDownStreamWait.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColIdleTime
            // 
            this.ColIdleTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColIdleTime.DataPropertyName = "IdleTime";
            dataGridViewCellStyle10.Format = "hh\\:mm\\:ss\\:fff";
            dataGridViewCellStyle10.NullValue = "00:00:00:000";
            this.ColIdleTime.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColIdleTime.HeaderText = "本机待机";
            this.ColIdleTime.Name = "ColIdleTime";
            this.ColIdleTime.ReadOnly = true;
            this.ColIdleTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColRunningTime
            // 
            this.ColRunningTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColRunningTime.DataPropertyName = "RunningTime";
            dataGridViewCellStyle11.Format = "hh\\:mm\\:ss\\:fff";
            dataGridViewCellStyle11.NullValue = "00:00:00:000";
            this.ColRunningTime.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColRunningTime.HeaderText = "运行时间";
            this.ColRunningTime.Name = "ColRunningTime";
            this.ColRunningTime.ReadOnly = true;
            this.ColRunningTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColEfficency
            // 
            this.ColEfficency.DataPropertyName = "Efficency";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "N2";
            dataGridViewCellStyle12.NullValue = "0";
            this.ColEfficency.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColEfficency.HeaderText = "稼动率(%)";
            this.ColEfficency.Name = "ColEfficency";
            this.ColEfficency.ReadOnly = true;
            this.ColEfficency.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColEfficency.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColEfficency.Width = 90;
            // 
            // UcProductionReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DgvMain);
            this.Controls.Add(this.tlpHeader);
            this.Controls.Add(this.panelFooter);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "UcProductionReport";
            this.Size = new System.Drawing.Size(960, 640);
            this.tlpHeader.ResumeLayout(false);
            this.tlpHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvMain)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Footer panel; the constructor docks the pager in it.
        /// </summary>
        private System.Windows.Forms.Panel panelFooter;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.TableLayoutPanel tlpHeader;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Date pickers give the date part of the range; dtpStartTime and dtpEndTime, in "HH:mm"
        /// format, give the time part.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.Button BtnSearch;
        private System.Windows.Forms.Button BtnChart;
        /// <summary>
        /// Grid bound to _dataList; its columns come only from the designer.
        /// </summary>
        private System.Windows.Forms.DataGridView DgvMain;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.DateTimePicker dtpEndTime;
        /// <summary>
        /// Shift selector; its items are value pairs from WorkType, relabelled by SetView.
        /// </summary>
        private System.Windows.Forms.ComboBox CbbWork;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRowNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCurrentDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCurrentHour;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColResultOK;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColResultNG;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColYield;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUpStreamWait;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDownStreamWait;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdleTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRunningTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEfficency;
        #endregion
    }
}
