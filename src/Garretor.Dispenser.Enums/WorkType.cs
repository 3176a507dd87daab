/*
 * Shift choices. EnumExtension.ToNumDescList uses each Description text as the key for that
 * member's number.
 */
using System.ComponentModel;

namespace Garretor.Dispenser.Enums
{
    /// <summary>
    /// 班次
    /// </summary>
    public enum WorkType
    {
        [Description("当前班次")]
        ByCurrentTime = 0,
        [Description("白班")]
        DayWork = 1,
        [Description("夜班")]
        NightWork = 2
    }
}
