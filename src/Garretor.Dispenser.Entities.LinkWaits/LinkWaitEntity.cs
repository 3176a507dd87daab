using System;
using Garretor.Dispenser.Enums;

namespace Garretor.Dispenser.Entities.LinkWaits
{
    /// <summary>
    /// 共线等待: a wait for the upstream or downstream machine.
    /// </summary>
    public class LinkWaitEntity
    {
        public long Id { get; set; }

        public DateTime CreationTime { get; set; }

        public LinkType LinkType { get; set; }

        public DateTime? WaitStartTime { get; set; }

        public DateTime? WaitEndTime { get; set; }
    }
}
