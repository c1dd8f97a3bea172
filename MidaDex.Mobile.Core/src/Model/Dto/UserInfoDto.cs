/*
 * Immutable pair of device id and email, set only through the constructor.
 */
namespace MidaDex.Mobile.Core.Model.Dto
{
    public class UserInfoDto
    {
        public UserInfoDto(string deviceId, string email)
        {
            this.DeviceId = deviceId;
            this.Email = email;
        }

        public string DeviceId { get; }

        public string Email { get; }
    }
}
