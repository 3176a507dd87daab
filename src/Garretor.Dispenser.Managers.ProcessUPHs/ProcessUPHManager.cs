using System;
using System.Linq;
using Garretor.Dispenser.Entities.ProcessDatas;

namespace Garretor.Dispenser.Managers.ProcessUPHs
{
    /// <summary>
    /// Counts finished parts into their UPH group in the database, and into the running totals.
    /// </summary>
    public class ProcessUPHManager : IProcessUPHManager
    {
        private readonly IFreeSql _freeSql;
        private readonly string _gradation;
        private readonly object _lockObj = new object();
        private int _okCount;
        private int _ngCount;

        public ProcessUPHManager(IFreeSql freeSql, string gradation)
        {
            _freeSql = freeSql;
            _gradation = gradation;
        }

        public event EventHandler<Tuple<DateTime, int, int>> OnHourUPHRefresh;

        public event EventHandler<Tuple<int, int>> OnBatchUPHRefresh;

        public event EventHandler<Tuple<int, int>> OnProcessUPHRefresh;

        /// <summary>
        /// The start of the UPH group a time falls in: its hour at the Gradation minute, an hour
        /// earlier when the time is before that minute.
        /// </summary>
        public static DateTime GetGroupStart(DateTime time, string gradation)
        {
            var groupStart = time.Date.AddHours(time.Hour).AddMinutes(int.Parse(gradation));
            return groupStart > time ? groupStart.AddHours(-1) : groupStart;
        }

        /// <summary>
        /// Adds a finished part to its group's row (inserted when missing) and to the totals.
        /// </summary>
        public void AddPart(DateTime finishedTime, bool isOK)
        {
            var groupStart = GetGroupStart(finishedTime, _gradation);
            ProcessUPHEntity group;
            Tuple<int, int> totals;
            lock (_lockObj)
            {
                var parms = new { CreationTime = groupStart, UPHGroup = groupStart.ToString("HHmm"), OK = isOK ? 1 : 0, NG = isOK ? 0 : 1 };
                if (_freeSql.Ado.ExecuteNonQuery("UPDATE ProcessUPHEntity SET OKQuantity = OKQuantity + @OK, NGQuantity = NGQuantity + @NG WHERE CreationTime = @CreationTime", parms) == 0)
                {
                    _freeSql.Ado.ExecuteNonQuery("INSERT INTO ProcessUPHEntity (CreationTime, UPHGroup, OKQuantity, NGQuantity) VALUES (@CreationTime, @UPHGroup, @OK, @NG)", parms);
                }
                group = _freeSql.Select<ProcessUPHEntity>()
                    .WithSql("SELECT OKQuantity, NGQuantity FROM ProcessUPHEntity WHERE CreationTime = @CreationTime", parms)
                    .ToList<ProcessUPHEntity>("OKQuantity,NGQuantity").First();

                if (isOK) _okCount++;
                else _ngCount++;
                totals = Tuple.Create(_okCount, _ngCount);
            }

            OnHourUPHRefresh?.Invoke(this, Tuple.Create(groupStart, group.OKQuantity, group.NGQuantity));
            OnBatchUPHRefresh?.Invoke(this, totals);
            OnProcessUPHRefresh?.Invoke(this, totals);
        }

        /// <summary>
        /// The machine's counter reset: the totals go back to (0, 0).
        /// </summary>
        public void ClearCounters()
        {
            lock (_lockObj)
            {
                _okCount = 0;
                _ngCount = 0;
            }
            OnBatchUPHRefresh?.Invoke(this, Tuple.Create(0, 0));
            OnProcessUPHRefresh?.Invoke(this, Tuple.Create(0, 0));
        }
    }
}
