/*
 * Statuses take the implicit numbers 0 to 3, so reordering them changes what stored numbers mean.
 */
namespace Garretor.Dispenser.Enums
{
    /// <summary>
    /// 机台状态
    /// </summary>
    public enum EQPStatusType
    {
        NormalOperation,
        SettingChange,
        Idle,
        Running
    }
}
