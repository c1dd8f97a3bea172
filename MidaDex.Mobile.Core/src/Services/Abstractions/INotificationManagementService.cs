/*
 * Notification service: lists notifications and deletes them either by a single Guid or in bulk
 * through a NotificationIds value, each delete reporting success as a bool.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Dto;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface INotificationManagementService
	{
		Task<bool> DeleteNotification(Guid notificationId);
		Task<bool> DeleteNotifications(NotificationIds notificationIds);
		Task<IList<Notification>> GetNotifications();
	}
}
