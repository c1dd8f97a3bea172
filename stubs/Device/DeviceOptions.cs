// The device's options (stand-in of the phone's settings): locale, Google account, last known location,
// whether notifications are allowed, the app's private storage and how long the screen must be still.
using System;
using System.Globalization;
using System.IO;

namespace AndroidDevice
{
    public sealed class DeviceOptions
    {
        public string Language { get; set; } = "en";
        public string Account { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public bool Notifications { get; set; } = true;
        public string DataDirectory { get; set; } = "device-data";
        /// <summary>How long nothing may happen on the device before its screen is printed (ms).</summary>
        public int SettleMilliseconds { get; set; } = 600;
        /// <summary>The longest wait for the screen to be still after a command (ms).</summary>
        public int MaxWaitMilliseconds { get; set; } = 20000;

        public static DeviceOptions Parse(string[] args)
        {
            var options = new DeviceOptions();
            for (int i = 0; i < args.Length; i++)
            {
                string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException("Missing value for " + args[i]);
                switch (args[i])
                {
                    case "--lang": options.Language = Next(); break;
                    case "--account": options.Account = Next(); break;
                    case "--location":
                        var parts = Next().Split(',');
                        options.Latitude = double.Parse(parts[0].Trim(), CultureInfo.InvariantCulture);
                        options.Longitude = double.Parse(parts[1].Trim(), CultureInfo.InvariantCulture);
                        break;
                    case "--notifications":
                        var value = Next();
                        if (value != "on" && value != "off")
                            throw new ArgumentException("--notifications takes on or off");
                        options.Notifications = value == "on";
                        break;
                    case "--data": options.DataDirectory = Next(); break;
                    case "--settle": options.SettleMilliseconds = int.Parse(Next(), CultureInfo.InvariantCulture); break;
                    default: throw new ArgumentException("Unknown option: " + args[i]);
                }
            }
            options.DataDirectory = Path.GetFullPath(options.DataDirectory);
            return options;
        }
    }
}
