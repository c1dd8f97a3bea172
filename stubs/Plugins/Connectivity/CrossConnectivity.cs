// Stand-in for the Plugin.Connectivity package (Xam.Plugin.Connectivity): the connection state the
// app reads. The device program sets the answer; by default the device is connected.
namespace Plugin.Connectivity.Abstractions
{
    /// <summary>
    /// Network connectivity of the device.
    /// </summary>
    public interface IConnectivity
    {
        bool IsConnected { get; }
    }
}

namespace Plugin.Connectivity
{
    using Plugin.Connectivity.Abstractions;

    /// <summary>
    /// Connectivity whose state is set by the host (the device program or a test).
    /// </summary>
    public class DeviceConnectivity : IConnectivity
    {
        public bool IsConnected { get; set; } = true;
    }

    /// <summary>
    /// Entry point of the plug-in; Current may be replaced by the host.
    /// </summary>
    public static class CrossConnectivity
    {
        public static IConnectivity Current { get; set; } = new DeviceConnectivity();
    }
}
