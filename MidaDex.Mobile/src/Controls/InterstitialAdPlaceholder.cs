/*
 * Shows a full-screen ad behind a close button that stays locked during a countdown. The
 * constructor resolves the ad config and a timer service and stacks an ad container and the button
 * in one grid. StartTimer resets the countdown from CloseInactivityThreshold. If the threshold is
 * zero or less, it unlocks the button at once; otherwise it starts a one-second timer whose ticks
 * run on the main thread. Each tick decrements and shows the seconds left; at zero it stops the
 * timer and unlocks. Only an unlocked button runs CloseButtonCommand. Setting AdData swaps the
 * shown ad.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Ads;
using MvvmCross;
using Xamarin.Forms;

namespace MidaDex.Mobile.Controls
{
    /// <summary>
    /// Full-screen house ad with a close button. The button stays inactive, showing the seconds
    /// left, for <see cref="CloseInactivityThreshold"/> seconds after <see cref="StartTimer"/>;
    /// once active it runs <see cref="CloseButtonCommand"/>.
    /// </summary>
    public class InterstitialAdPlaceholder : ContentView
    {
        #region bindable properties
        /// <summary>
        /// Any change of AdData, including to null, replaces the container's content.
        /// </summary>
        public static readonly BindableProperty AdDataProperty =
            BindableProperty.Create(nameof(AdData), typeof(IAdData), typeof(InterstitialAdPlaceholder),
                propertyChanged: (bindable, oldValue, newValue) => ((InterstitialAdPlaceholder)bindable).AdChangedHandler());

        /// <summary>
        /// Counted in seconds and read only by StartTimer, so a change during a countdown takes
        /// effect at the next StartTimer.
        /// </summary>
        public static readonly BindableProperty CloseInactivityThresholdProperty =
            BindableProperty.Create(nameof(CloseInactivityThreshold), typeof(int), typeof(InterstitialAdPlaceholder), 0);

        public static readonly BindableProperty CloseButtonCommandProperty =
            BindableProperty.Create(nameof(CloseButtonCommand), typeof(ICommand), typeof(InterstitialAdPlaceholder));
        #endregion

        #region fields
        private readonly IAdPlaceholderConfig _AdPlaceholderConfig;
        private readonly ITimerService _TimerService;
        private readonly ContentView _AdContainer;
        private readonly Button _CloseButton;
        private int _SecondsLeft;
        /// <summary>
        /// This is the single flag that both the tick handler and the click handler check.
        /// </summary>
        private bool _IsButtonActive;
        #endregion

        public InterstitialAdPlaceholder()
        {
            _AdPlaceholderConfig = Mvx.Resolve<IAdPlaceholderConfig>();
            _TimerService = Mvx.Resolve<ITimerService>();

            _AdContainer = new ContentView();
            // Starts disabled so the button cannot close the ad before StartTimer has run.
            _CloseButton = new Button
            {
                ImageSource = "ic_close.png",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 16, 16, 0),
                IsEnabled = false
            };
            _CloseButton.Clicked += CloseButtonClicked;

            // The button is added after the container, so it is drawn over the ad.
            Content = new Grid { Children = { _AdContainer, _CloseButton } };
        }

        #region properties
        public IAdData AdData
        {
            get => (IAdData)GetValue(AdDataProperty);
            set => SetValue(AdDataProperty, value);
        }

        public int CloseInactivityThreshold
        {
            get => (int)GetValue(CloseInactivityThresholdProperty);
            set => SetValue(CloseInactivityThresholdProperty, value);
        }

        public ICommand CloseButtonCommand
        {
            get => (ICommand)GetValue(CloseButtonCommandProperty);
            set => SetValue(CloseButtonCommandProperty, value);
        }
        #endregion

        #region public
        /// <summary>
        /// Makes the close button inactive and starts counting down the inactivity threshold.
        /// </summary>
        public void StartTimer()
        {
            // Example: with a threshold of 3 the button shows "3". The ticks then show "2" and
            // "1", and the third tick reaches 0, stops the timer and unlocks the button after
            // about three seconds.
            _SecondsLeft = CloseInactivityThreshold;
            SetButtonActive(false);
            // With a threshold of zero or less, the button unlocks at once and no timer is
            // started.
            if (_SecondsLeft <= 0)
            {
                SetButtonActive(true);
                return;
            }

            // The callback is posted to the main thread because it changes the button.
            _TimerService.StartTimer(() => Device.BeginInvokeOnMainThread(OnTimerTick), TimeSpan.FromSeconds(1));
        }

        public bool IsButtonInactive()
        {
            return !_IsButtonActive;
        }

        public bool IsTimerRunning()
        {
            return _TimerService.IsRunning;
        }
        #endregion

        #region helper
        private void OnTimerTick()
        {
            // A tick that was queued before the unlock can still arrive. This guard stops it from
            // counting below zero or relocking the button.
            if (_IsButtonActive)
            {
                return;
            }

            _SecondsLeft--;
            if (_SecondsLeft > 0)
            {
                _CloseButton.Text = _SecondsLeft.ToString(CultureInfo.CurrentCulture);
                return;
            }

            // The timer is stopped before unlocking, so no further ticks change the button.
            _TimerService.StopTimer();
            SetButtonActive(true);
        }

        private void SetButtonActive(bool isActive)
        {
            _IsButtonActive = isActive;
            _CloseButton.IsEnabled = isActive;
            // A locked button shows the seconds left; an unlocked one has no text and shows only
            // its image.
            _CloseButton.Text = isActive ? string.Empty : _SecondsLeft.ToString(CultureInfo.CurrentCulture);
        }

        private void CloseButtonClicked(object sender, EventArgs e)
        {
            // Clicks while locked are ignored. The command runs only when it is set and
            // CanExecute(null) returns true.
            if (_IsButtonActive && CloseButtonCommand?.CanExecute(null) == true)
            {
                CloseButtonCommand.Execute(null);
            }
        }

        /// <summary>
        /// House ads (AdEdge) fill the screen; other ad types are not shown here.
        /// </summary>
        private void AdChangedHandler()
        {
            // A null AdData or any other ad type leaves the container empty.
            _AdContainer.Content = AdData?.AdType == AdType.AdEdge
                ? new AdEdgeBannerView(_AdPlaceholderConfig.AdEdgeService, AdData)
                : null;
        }
        #endregion
    }
}
