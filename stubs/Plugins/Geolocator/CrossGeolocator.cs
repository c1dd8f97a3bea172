// Stand-in for the Plugin.Geolocator package: the last known location and address lookup. The
// device program sets the location and the named places it knows; an address written as
// "LAT, LON" is found as that point.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public interface IGeolocator
    {
        bool IsGeolocationAvailable { get; }

        bool IsGeolocationEnabled { get; }

        Task<Position> GetLastKnownLocationAsync();

        Task<IEnumerable<Position>> GetPositionsForAddressAsync(string address);
    }
}

namespace Plugin.Geolocator
{
    using Plugin.Geolocator.Abstractions;

    /// <summary>
    /// Geolocator of the stand-in device.
    /// </summary>
    public class DeviceGeolocator : IGeolocator
    {
        public bool IsGeolocationAvailable { get; set; } = true;

        public bool IsGeolocationEnabled { get; set; } = true;

        /// <summary>
        /// The last known location; null when the device has none.
        /// </summary>
        public Position LastKnownLocation { get; set; }

        /// <summary>
        /// Places found by name (case-insensitive; a name containing the address also matches).
        /// </summary>
        public IDictionary<string, Position> Places { get; } = new Dictionary<string, Position>(StringComparer.OrdinalIgnoreCase);

        public Task<Position> GetLastKnownLocationAsync()
        {
            return Task.FromResult(LastKnownLocation);
        }

        public Task<IEnumerable<Position>> GetPositionsForAddressAsync(string address)
        {
            var parts = (address ?? string.Empty).Split(',');
            if (parts.Length == 2
                && double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude)
                && double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude)
                && Math.Abs(latitude) <= 90 && Math.Abs(longitude) <= 180)
            {
                return Task.FromResult<IEnumerable<Position>>(new[] { new Position(latitude, longitude) });
            }

            var query = (address ?? string.Empty).Trim();
            var found = Places.Where(p => query.Length > 0 && p.Key.IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0)
                .OrderBy(p => !string.Equals(p.Key, query, StringComparison.OrdinalIgnoreCase))
                .Select(p => new Position(p.Value.Latitude, p.Value.Longitude))
                .ToList();

            return Task.FromResult<IEnumerable<Position>>(found);
        }
    }

    public static class CrossGeolocator
    {
        public static IGeolocator Current { get; set; } = new DeviceGeolocator();
    }
}
