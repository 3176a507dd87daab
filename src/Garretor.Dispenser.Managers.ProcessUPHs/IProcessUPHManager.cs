using System;

namespace Garretor.Dispenser.Managers.ProcessUPHs
{
    /// <summary>
    /// 工序效率管理器: the machine's live counts.
    /// </summary>
    public interface IProcessUPHManager
    {
        /// <summary>
        /// A UPH group changed: the group's start, its OK and its NG.
        /// </summary>
        event EventHandler<Tuple<DateTime, int, int>> OnHourUPHRefresh;

        /// <summary>
        /// The batch counter changed: OK, NG. (0, 0) after a clear.
        /// </summary>
        event EventHandler<Tuple<int, int>> OnBatchUPHRefresh;

        /// <summary>
        /// The process counter changed: OK, NG. (0, 0) after a clear.
        /// </summary>
        event EventHandler<Tuple<int, int>> OnProcessUPHRefresh;
    }
}
