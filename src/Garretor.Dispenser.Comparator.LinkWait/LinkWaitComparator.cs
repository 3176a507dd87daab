/*
 * Matches link waits on link type, wait start and wait end, and hashes the same three values so
 * hash-based collections group equal waits together.
 */
using System.Collections.Generic;
using Garretor.Dispenser.Entities.LinkWaits;

namespace Garretor.Dispenser.Comparator.LinkWait
{
    /// <summary>
    /// Two waits are the same when direction, start and end are.
    /// </summary>
    public class LinkWaitComparator : IEqualityComparer<LinkWaitModel>
    {
        public bool Equals(LinkWaitModel x, LinkWaitModel y)
        {
            // Two nulls count as equal; a null and a non-null do not.
            if (x == null || y == null) return x == y;
            return x.LinkType == y.LinkType && x.WaitStartTime == y.WaitStartTime && x.WaitEndTime == y.WaitEndTime;
        }

        public int GetHashCode(LinkWaitModel obj)
        {
            return (obj.LinkType, obj.WaitStartTime, obj.WaitEndTime).GetHashCode();
        }
    }
}
