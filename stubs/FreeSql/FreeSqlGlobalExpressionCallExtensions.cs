// Stand-in for FreeSql's global expression helpers (FreeSql is not served here).
using System;

public static class FreeSqlGlobalExpressionCallExtensions
{
    /// <summary>
    /// True when the time lies in [start, end): the start is included, the end is not.
    /// </summary>
    public static bool BetweenEnd(this DateTime that, DateTime start, DateTime end)
    {
        return that >= start && that < end;
    }
}
