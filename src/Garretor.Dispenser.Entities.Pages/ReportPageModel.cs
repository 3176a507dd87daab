using System;

namespace Garretor.Dispenser.Entities.Pages
{
    /// <summary>
    /// Splits the pickers' range into pages of 24 hour buckets. Pages after the first start at the
    /// whole hour of the range start, so every page holds the same buckets the report counts.
    /// </summary>
    public class ReportPageModel
    {
        public const int PageSize = 24;

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public int PageIndex { get; set; } = 1;

        public DateTime StartDateTime => PageIndex <= 1 ? RangeStart : FirstHour.AddHours(PageSize * (PageIndex - 1));

        public DateTime EndDateTime
        {
            get
            {
                var pageEnd = FirstHour.AddHours(PageSize * PageIndex);
                return pageEnd < RangeEnd ? pageEnd : RangeEnd;
            }
        }

        /// <summary>
        /// Rows on the pages before this one.
        /// </summary>
        public int PreviousCount => PageSize * (PageIndex - 1);

        public int PageCount => Math.Max(1, (int)Math.Ceiling((RangeEnd - FirstHour).TotalHours / PageSize));

        private DateTime RangeStart => StartDate.Date + new TimeSpan(StartTime.Hour, StartTime.Minute, StartTime.Second);

        private DateTime RangeEnd => EndDate.Date + new TimeSpan(EndTime.Hour, EndTime.Minute, EndTime.Second);

        private DateTime FirstHour => RangeStart.Date.AddHours(RangeStart.Hour);
    }
}
