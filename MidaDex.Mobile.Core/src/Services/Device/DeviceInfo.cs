/*
 * Plain data holder for a device's screen sizes and identity details; DeviceInfoService fills
 * Model, OSVersion, Id and Type after the platform service creates it.
 */
using System;

namespace MidaDex.Mobile.Core.Services.Device
{
    public class DeviceInfo
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public int DeviceWidth { get; set; }
        public int DeviceHeight { get; set; }
        public string Model { get; set; }
        public string Platform { get; set; }
        public string OSVersion { get; set; }
        public string Brand { get; set; }
        public string Type { get; set; }
        public string Id { get; set; }
    }
}
