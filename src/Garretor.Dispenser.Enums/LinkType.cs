/*
 * The numbers are explicit, so stored 0 and 1 keep their meaning.
 */
namespace Garretor.Dispenser.Enums
{
    /// <summary>
    /// 共线方向
    /// </summary>
    public enum LinkType
    {
        UpStream = 0,
        DownStream = 1
    }
}
