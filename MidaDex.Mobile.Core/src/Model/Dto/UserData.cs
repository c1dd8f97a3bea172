/*
 * Plain holder that pairs a device id with a language string.
 */
namespace MidaDex.Mobile.Core.Model.Dto
{
    public class UserData
    {
        public string DeviceId { get; set; }

        public string Language { get; set; }
    }
}
