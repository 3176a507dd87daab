using System;

namespace Garretor.Dispenser.Entities.EQPStatuses
{
    /// <summary>
    /// A span in which the machine kept one status.
    /// </summary>
    public class EQPStatusRecordsModel<T>
    {
        public T Status { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public TimeSpan DurationTimeSpan { get; set; }
    }
}
