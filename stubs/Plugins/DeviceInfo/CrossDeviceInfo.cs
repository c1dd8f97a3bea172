// Stand-in for the Plugin.DeviceInfo package: the values the device program sets for its model,
// system version, id and idiom.
namespace Plugin.DeviceInfo.Abstractions
{
    public enum Idiom
    {
        Unknown,
        Phone,
        Tablet
    }

    public interface IDeviceInfo
    {
        string Model { get; }

        string Version { get; }

        string Id { get; }

        Idiom Idiom { get; }
    }
}

namespace Plugin.DeviceInfo
{
    using Plugin.DeviceInfo.Abstractions;

    public class DeviceInfoValues : IDeviceInfo
    {
        public string Model { get; set; } = "Stand-in device";

        public string Version { get; set; } = "9";

        public string Id { get; set; } = "stand-in-device";

        public Idiom Idiom { get; set; } = Idiom.Phone;
    }

    public static class CrossDeviceInfo
    {
        public static IDeviceInfo Current { get; set; } = new DeviceInfoValues();
    }
}
