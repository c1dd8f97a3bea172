namespace MidaDex.Mobile.Droid.NotificationServices
{
    /// <summary>
    /// Results of the three-answer dialog, the same codes as PlatformNotificationsExtensionConsts.
    /// </summary>
    public enum DialogButtonType
    {
        Positive = 2,
        Neutral = 4,
        Negative = 8,
        Cancel = 16
    }
}
