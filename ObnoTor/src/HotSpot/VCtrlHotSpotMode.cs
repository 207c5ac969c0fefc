/*
 * Three hot-spot modes, numbered 0 to 2 by declaration order.
 */
namespace ObnoTor.HotSpot
{
    public enum VCtrlHotSpotMode
    {
        PopAndStay,
        PopWhenFocused,
        PopAndGo
    }
}
