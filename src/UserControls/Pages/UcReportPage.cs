/*
 * Pager for a report. The caller passes the load function, and the pager owns the page model whose
 * range the caller reads. Each button steps PageIndex by one and then awaits the load. The label
 * and buttons change only in SetButtonEnable, and both buttons start disabled, so no paging is
 * possible until SetButtonEnable has run.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Garretor.Dispenser.Entities.Pages;
using Garretor.Windows.Forms;

namespace Garretor.Dispenser.UI.UserControls.Pages
{
    /// <summary>
    /// Pager of a report: previous, "page / pages", next. A button changes the page and awaits the
    /// report's load.
    /// </summary>
    public class UcReportPage : ThemeUserControl
    {
        private readonly Func<Task> _load;
        private readonly Button _btnPrevious = new Button { Text = "<", Width = 50, Dock = DockStyle.Left, Enabled = false };
        private readonly Label _lblPage = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        private readonly Button _btnNext = new Button { Text = ">", Width = 50, Dock = DockStyle.Right, Enabled = false };

        public UcReportPage(Func<Task> load)
        {
            _load = load;

            var panel = new Panel { Dock = DockStyle.Right, Width = 200 };
            // The label is added first, so the buttons added after it dock to the panel's edges
            // first and the label fills the space between them.
            panel.Controls.Add(_lblPage);
            panel.Controls.Add(_btnPrevious);
            panel.Controls.Add(_btnNext);
            Controls.Add(panel);

            _btnPrevious.Click += async (sender, e) => await ChangePageAsync(-1);
            _btnNext.Click += async (sender, e) => await ChangePageAsync(1);
        }

        public ReportPageModel ReportPageModel { get; } = new ReportPageModel();

        /// <summary>
        /// Shows the page and enables each button only where that page exists.
        /// </summary>
        public Task SetButtonEnable()
        {
            // Invoke marshals the work to the UI thread, so this may be called from a loading
            // thread.
            this.Invoke(() =>
            {
                int pageCount = ReportPageModel.PageCount;
                _lblPage.Text = $"{ReportPageModel.PageIndex} / {pageCount}";
                // With 30 hour buckets, PageCount is 2: on page 1 only Next is enabled, and on
                // page 2 only Previous.
                _btnPrevious.Enabled = ReportPageModel.PageIndex > 1;
                _btnNext.Enabled = ReportPageModel.PageIndex < pageCount;
            });
            // The work above completed synchronously, so the returned task is already finished.
            return Task.CompletedTask;
        }

        private async Task ChangePageAsync(int step)
        {
            // The index changes before the load, so the load reads the new page's StartDateTime
            // and EndDateTime. Nothing here bounds it except the buttons' Enabled state.
            ReportPageModel.PageIndex += step;
            await _load();
        }
    }
}
