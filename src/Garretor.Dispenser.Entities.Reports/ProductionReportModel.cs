using System;

namespace Garretor.Dispenser.Entities.Reports
{
    /// <summary>
    /// One row of the production report: an hour bucket, or the Total row.
    /// </summary>
    public class ProductionReportModel
    {
        public int RowNum { get; set; }

        public string CurrentDate { get; set; }

        public string CurrentTime { get; set; }

        /// <summary>
        /// The older twin's queries name the row's hour CurrentHour: it is the same CurrentTime.
        /// </summary>
        public string CurrentHour { get => CurrentTime; set => CurrentTime = value; }

        public int ResultOK { get; set; }

        public int ResultNG { get; set; }

        public double Yield { get; set; }

        public TimeSpan UpStreamWait { get; set; }

        public TimeSpan DownStreamWait { get; set; }

        public TimeSpan IdleTime { get; set; }

        public TimeSpan RunningTime { get; set; }

        public double Efficency { get; set; }
    }
}
