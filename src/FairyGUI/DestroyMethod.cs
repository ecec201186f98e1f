/*
 * Enum of five destroy options whose implicit values run 0 to 4 in declaration order.
 */
namespace FairyGUI
{
    public enum DestroyMethod
    {
        Destroy,
        Unload,
        None,
        ReleaseTemp,
        Custom
    }
}
