using System;

namespace Garretor.Dispenser.Entities.EQPStatuses
{
    /// <summary>
    /// 机台状态变化: the machine took Status at CurrentTime.
    /// </summary>
    public class EQPCurrentStatusEntity
    {
        public long Id { get; set; }

        public DateTime CurrentTime { get; set; }

        /// <summary>
        /// An EQPStatusType number.
        /// </summary>
        public int Status { get; set; }
    }
}
