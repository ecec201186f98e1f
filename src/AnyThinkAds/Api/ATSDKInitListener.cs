/*
 * Callback contract reporting SDK initialization as either success or failure with a message.
 */
namespace AnyThinkAds.Api
{
    public interface ATSDKInitListener
    {
        void initSuccess();
        void initFail(string message);
    }
}
