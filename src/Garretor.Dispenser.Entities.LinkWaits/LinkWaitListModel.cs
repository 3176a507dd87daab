/*
 * Holds link waits split by direction; both lists start empty rather than null.
 */
using System.Collections.Generic;

namespace Garretor.Dispenser.Entities.LinkWaits
{
    public class LinkWaitListModel
    {
        public List<LinkWaitModel> UpStreamList { get; set; } = new List<LinkWaitModel>();

        public List<LinkWaitModel> DownStreamList { get; set; } = new List<LinkWaitModel>();
    }
}
