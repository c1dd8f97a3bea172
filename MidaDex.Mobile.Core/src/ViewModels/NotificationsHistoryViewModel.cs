/*
 * Notifications are fetched from the notification service, sorted newest first and stored in
 * Notifications, which is the state every command reads. Initialize performs the first load, and
 * RefreshCommand and the delete flow both go through the same InitNotifications method to reload.
 * Selection is kept as IsSelected flags on the loaded Notification objects: ItemClickCommand flips
 * them, and DeleteNotificationsCommand collects the flagged items, asks for confirmation, deletes
 * them by Id and reloads. ReadMoreCommand opens a notification's Link through the device service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Core.Configuration;

namespace MidaDex.Mobile.Core.ViewModels
{
    /// <summary>
    /// Lists received notifications newest first, and lets the user toggle selection, delete the
    /// selected ones, refresh, or open a notification's link.
    /// </summary>
    public class NotificationsHistoryViewModel : ViewModelBaseWithAds
    {
        private readonly INotificationManagementService _NotificationManagementService;
        private readonly ITrackerService _TrackerService;
        private readonly IDeviceService _DeviceService;
        private readonly INotificationsHistoryViewModelNotificationService _NotificationsHistoryViewModelNotificationService;
        private IList<Notification> _Notifications;
        private ICommand _RefreshCommand;
        private ICommand _DeleteNotificationsCommand;
        private bool _isRefreshing;

        public IList<Notification> Notifications
        {
            get { return _Notifications; }
            // The setter is private, so the list only changes through InitNotifications.
            private set
            {
                // ToList always yields a new instance, so every reload with a non-null result
                // raises PropertyChanged; only a null result following a null result is skipped.
                if (Equals(_Notifications, value))
                    return;

                _Notifications = value;

                RaisePropertyChanged(() => Notifications);
            }
        }

        public ICommand RefreshCommand
        {
            get { return _RefreshCommand; }
            set
            {
                if (Equals(_RefreshCommand, value))
                    return;

                _RefreshCommand = value;

                RaisePropertyChanged(() => RefreshCommand);
            }
        }
        /// <summary>
        /// A plain synchronous MvxCommand, because toggling a flag needs no awaiting.
        /// </summary>
        public IMvxCommand<Notification> ItemClickCommand { get; }

        public NotificationsHistoryViewModel(
            INotificationManagementService notificationManagementService,
            ITrackerService trackerService,
            IDeviceService deviceService,
            INotificationsHistoryViewModelNotificationService notificationsHistoryViewModelNotificationService)
        {
            _NotificationManagementService = notificationManagementService;
            _TrackerService = trackerService;
            _DeviceService = deviceService;
            _NotificationsHistoryViewModelNotificationService = notificationsHistoryViewModelNotificationService;

            // The commands are built once here and never replaced afterwards.
            RefreshCommand = new EdgeAsyncCommand(RefreshCommandHandler);
            ItemClickCommand = new MvxCommand<Notification>(ItemClickCommandHandler);
            DeleteNotificationsCommand = new EdgeAsyncCommand(DeleteNotificationsCommandHandlerAsync);
            ReadMoreCommand = new EdgeAsyncCommand<Notification>(ReadMoreCommandHandler);
        }

        public override async Task Initialize()
        {
            await base.Initialize();

            // Without this first load Notifications stays null until a refresh.
            await InitNotifications();
        }

        /// <summary>
        /// Shared by Initialize, RefreshCommandHandler and DeleteNotificationsCommandHandlerAsync,
        /// so all three produce the same ordering.
        /// </summary>
        private async Task InitNotifications()
        {
            var notifications = await _NotificationManagementService.GetNotifications();

            // Sorting by CreateTime descending puts the newest first. A null result leaves
            // Notifications null, which the delete handler tolerates.
            Notifications = notifications?.OrderByDescending(n => n.CreateTime).ToList();
        }

        public ICommand DeleteNotificationsCommand
        {
            get { return _DeleteNotificationsCommand; }
            set
            {
                if (Equals(_DeleteNotificationsCommand, value))
                    return;

                _DeleteNotificationsCommand = value;

                RaisePropertyChanged(() => DeleteNotificationsCommand);
            }
        }

        /// <summary>
        /// Get-only and assigned in the constructor, so it needs no change notification.
        /// </summary>
        public ICommand ReadMoreCommand { get; }

        #region Private Async Methods
        private async Task RefreshCommandHandler()
        {
            _TrackerService.TrackEvent(GoogleAnalyticsEventConsts.NotificationHistoryCategory, nameof(RefreshCommandHandler));

            // Prevents overlapping refreshes when the pull gesture fires again while a load is
            // still running.
            if (IsRefreshing == false)
            {
                IsRefreshing = true;
                try
                {
                    await InitNotifications();
                }
                finally
                {
                    // Reset even when InitNotifications throws, so later refreshes still run.
                    IsRefreshing = false;
                }
            }
        }

        private async Task ReadMoreCommandHandler(Notification notification)
        {
            _TrackerService.TrackEvent(GoogleAnalyticsEventConsts.NotificationHistoryCategory, nameof(ReadMoreCommandHandler));
            // The link of the tapped notification is passed on as is.
            _DeviceService.OpenUri(notification.Link);
        }

		private async Task DeleteNotificationsCommandHandlerAsync()
		{
			// Only items toggled through ItemClickCommand are deleted; a null list is treated as
			// empty.
			var notifications = (Notifications ?? new List<Notification>()).Where(n => n.IsSelected).ToList();

			// An empty selection only triggers the informational message and never reaches the
			// confirmation dialog or the service.
			if (notifications.Count == 0)
			{
                await _NotificationsHistoryViewModelNotificationService.NotifyUserThatNoNotificationsWereChosenToDelete();
				return;
			}

            // Nothing is deleted unless the user confirms.
            if (!await _NotificationsHistoryViewModelNotificationService.AskUserIfHeWantsToDeleteNotifications())
            {
				return;
			}

			// All selected Ids go out in one request; for example, three selected notifications
			// yield one DeleteNotifications call carrying three Ids.
			var notificationsIds = new NotificationIds { Ids = notifications.Select(n => n.Id).ToList() };
			// The reload is awaited only after the delete has completed, so a deleted item cannot
			// reappear from a stale read.
			await _NotificationManagementService.DeleteNotifications(notificationsIds);
			// Reloading after deletion drops the removed items and resets every IsSelected flag on
			// fresh objects.
			await InitNotifications();
		}
		#endregion

		#region Private Sync Methods
		/// <summary>
		/// Receives the tapped item directly from the binding; nothing checks it for null.
		/// </summary>
		private void ItemClickCommandHandler(Notification notification)
        {
            // Selection lives on the Notification object itself, so a reload clears it.
            notification.IsSelected = !notification.IsSelected;
        }
        #endregion

        /// <summary>
        /// Set and cleared by RefreshCommandHandler; the change notification lets a bound view show
        /// or hide its refresh indicator.
        /// </summary>
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set
            {
                // Setting the same value again raises no event, so repeated false assignments stay
                // silent.
                if (_isRefreshing == value)
                    return;

                _isRefreshing = value;

                RaisePropertyChanged(() => IsRefreshing);
            }
        }
    }
}
