/*
 * One link wait as shown. Unlike LinkWaitEntity, its start is required, while its end and duration
 * may be null.
 */
using System;
using Garretor.Dispenser.Enums;

namespace Garretor.Dispenser.Entities.LinkWaits
{
    public class LinkWaitModel
    {
        public LinkType LinkType { get; set; }

        public DateTime WaitStartTime { get; set; }

        public DateTime? WaitEndTime { get; set; }

        public TimeSpan? DurationTimeSpan { get; set; }
    }
}
