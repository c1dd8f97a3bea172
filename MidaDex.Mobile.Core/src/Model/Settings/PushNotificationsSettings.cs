/*
 * Keeps the push notification choices as a bindable model. Each property setter goes through Set,
 * which stores the value and raises PropertyChanged under the property's own name only when the
 * value changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MidaDex.Mobile.Core.Model.Settings
{
    /// <summary>
    /// The push notification choices of this installation, as the settings page edits them.
    /// </summary>
    public class PushNotificationsSettings : INotifyPropertyChanged
    {
        private bool _NotificationsSuspended;
        private bool _NotifyAboutNearbyPests;
        private bool _NotifyAboutRelevantArticles;
        /// <summary>
        /// An enum, so equality in Set compares the underlying values.
        /// </summary>
        private WeatherChanges _WeatherChanges;

        public bool NotificationsSuspended { get => _NotificationsSuspended; set => Set(ref _NotificationsSuspended, value); }

        public bool NotifyAboutNearbyPests { get => _NotifyAboutNearbyPests; set => Set(ref _NotifyAboutNearbyPests, value); }

        public bool NotifyAboutRelevantArticles { get => _NotifyAboutRelevantArticles; set => Set(ref _NotifyAboutRelevantArticles, value); }

        public WeatherChanges WeatherChanges { get => _WeatherChanges; set => Set(ref _WeatherChanges, value); }

        public event PropertyChangedEventHandler PropertyChanged;

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Setting a flag to the value it already holds, e.g. NotificationsSuspended false to
            // false, raises no event.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
