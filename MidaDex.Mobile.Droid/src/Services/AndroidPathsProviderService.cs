/*
 * Builds a database file path inside the app's Personal folder, which on Android is the app's
 * private files directory.
 */
using MidaDex.Mobile.Core.Services.Abstractions;
using System;

namespace MidaDex.Mobile.Droid.Services
{
    public class AndroidPathsProviderService : IPathsProviderService
    {
        public string GetDatabasePath(string dbFileName)
        {
            return System.IO.Path.Combine(
                                Environment.GetFolderPath(Environment.SpecialFolder.Personal), dbFileName);
        }
    }
}
