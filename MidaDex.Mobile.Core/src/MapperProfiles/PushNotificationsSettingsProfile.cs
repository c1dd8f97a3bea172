/*
 * Maps PushNotificationSettingsDto to PushNotificationsSettings by matching member names; the DTO
 * name is singular, the model plural.
 */
using MidaDex.Mobile.Core.Model.Settings;
using MidaDex.Mobile.Core.Model.Settings.Dto;
using AutoMapper;

namespace MidaDex.Mobile.Core.MapperProfiles
{
    public class PushNotificationsSettingsProfile : Profile
    {
        public PushNotificationsSettingsProfile()
        {
            CreateMap<PushNotificationSettingsDto, PushNotificationsSettings>();
        }
    }
}
