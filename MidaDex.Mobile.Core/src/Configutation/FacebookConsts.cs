namespace MidaDex.Mobile.Core.Configutation
{
    public static class FacebookConsts
    {
        /// <summary>
        /// A static field rather than a constant, so it can be reassigned at run time.
        /// </summary>
        public static string FanPage = $"{nameof(FacebookConsts)}.{nameof(FanPage)}";
    }
}
