// Stand-in for the Plugin.PushNotification package: the push token and the notification events.
// The device program sets the token (raising OnTokenRefresh) and opens notifications.
using System;
using System.Collections.Generic;

namespace Plugin.PushNotification.Abstractions
{
    public class PushNotificationTokenEventArgs : EventArgs
    {
        public PushNotificationTokenEventArgs(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }

    public class PushNotificationResponseEventArgs : EventArgs
    {
        public PushNotificationResponseEventArgs(IDictionary<string, object> data, string identifier = "")
        {
            Data = data;
            Identifier = identifier;
        }

        public IDictionary<string, object> Data { get; }

        public string Identifier { get; }
    }

    public delegate void PushNotificationTokenEventHandler(object source, PushNotificationTokenEventArgs e);

    public delegate void PushNotificationResponseEventHandler(object source, PushNotificationResponseEventArgs e);

    public interface IPushNotification
    {
        string Token { get; }

        event PushNotificationTokenEventHandler OnTokenRefresh;

        event PushNotificationResponseEventHandler OnNotificationOpened;
    }
}

namespace Plugin.PushNotification
{
    using Plugin.PushNotification.Abstractions;

    public class DevicePushNotification : IPushNotification
    {
        /// <summary>
        /// The token stays null until the host calls RefreshToken, and both events fire only from
        /// RefreshToken and OpenNotification, whereas in the real plug-in the platform's push
        /// service supplies the token and raises them.
        /// </summary>
        public string Token { get; private set; }

        public event PushNotificationTokenEventHandler OnTokenRefresh;

        public event PushNotificationResponseEventHandler OnNotificationOpened;

        /// <summary>
        /// The push service hands out a new token.
        /// </summary>
        public void RefreshToken(string token)
        {
            Token = token;
            OnTokenRefresh?.Invoke(this, new PushNotificationTokenEventArgs(token));
        }

        /// <summary>
        /// The user opens a notification carrying these data.
        /// </summary>
        public void OpenNotification(IDictionary<string, object> data, string identifier = "")
        {
            OnNotificationOpened?.Invoke(this, new PushNotificationResponseEventArgs(data, identifier));
        }
    }

    public static class CrossPushNotification
    {
        public static IPushNotification Current { get; set; } = new DevicePushNotification();
    }
}
