/*
 * Reads the app's version name from the package manager for the running package. On any failure it
 * logs the exception and returns null.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Utils;
using Plugin.CurrentActivity;

namespace MidaDex.Mobile.Droid.Services
{
	/// <summary>
	/// Android implementation of <see cref="IApplicationVersionProvider"/> service
	/// </summary>
    public class AndroidApplicationVersionProvider : IApplicationVersionProvider
    {
        #region consts
        private const string TAG = "AndroidApplicationVersionProvider";
        #endregion

        #region fields
        private readonly ILogWriter _LogWriter;
        #endregion

        public AndroidApplicationVersionProvider(ILogWriter logWriter)
        {
            _LogWriter = logWriter;
        }

        #region IApplicationVersionProvider implementation
        public string GetAppVersion()
        {
            try
            {
				// Flags of 0 ask only for basic package info. The version name is part of it
				// without extra flags.
				PackageInfoFlags flags = 0;
				
                PackageInfo packageInfo = Application.Context.PackageManager.GetPackageInfo(Application.Context.PackageName, flags);
                // VersionName is the manifest's versionName string, for example "1.2.0".
                return packageInfo.VersionName;
            }
            catch (Exception ex)
            {
                // Callers get null instead of an exception and must handle a missing version.
                _LogWriter.LogException(TAG, "Unexpected exception while accessing app version", ex);
                return null;
            }
        }
        #endregion
    }
}
