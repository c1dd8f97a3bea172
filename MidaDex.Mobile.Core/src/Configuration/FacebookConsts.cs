/*
 * Holds one settings key, built as the string FacebookConsts.FanPage.
 */
namespace MidaDex.Mobile.Core.Configuration
{
    public static class FacebookConsts
    {
        public static string FanPage = $"{nameof(FacebookConsts)}.{nameof(FanPage)}";
    }
}
