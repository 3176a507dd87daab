using System;

namespace Garretor.Dispenser.Entities.ProcessDatas
{
    /// <summary>
    /// 小时产量: the counts of one UPH group, an hour that starts at the Gradation minute.
    /// </summary>
    public class ProcessUPHEntity
    {
        public long Id { get; set; }

        /// <summary>
        /// The group's start.
        /// </summary>
        public DateTime CreationTime { get; set; }

        /// <summary>
        /// "HHmm" of the group's start.
        /// </summary>
        public string UPHGroup { get; set; }

        public int OKQuantity { get; set; }

        public int NGQuantity { get; set; }
    }
}
