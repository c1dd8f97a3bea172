// Plain stand-in of Android's package manager: the app's package info (version from the device).
using System;
using Android.Runtime;

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            // An unknown package throws InvalidOperationException here; Android throws
            // NameNotFoundException.
            if (packageName != DeviceHost.PackageName)
                throw new InvalidOperationException("Package not found: " + packageName);
            return new PackageInfo { PackageName = packageName, VersionName = DeviceHost.VersionName };
        }
    }
}
