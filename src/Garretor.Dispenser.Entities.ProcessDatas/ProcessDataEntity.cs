using System;

namespace Garretor.Dispenser.Entities.ProcessDatas
{
    /// <summary>
    /// 加工数据: one finished part.
    /// </summary>
    public class ProcessDataEntity
    {
        public long Id { get; set; }

        public DateTime CreationTime { get; set; }

        public DateTime ProcessStartTime { get; set; }

        public DateTime ProcessEndTime { get; set; }

        /// <summary>
        /// 0 OK, 1 NG.
        /// </summary>
        public int ProcessResult { get; set; }
    }
}
