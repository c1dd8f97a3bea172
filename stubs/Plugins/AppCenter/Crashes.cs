// Stand-in for the Microsoft.AppCenter.Crashes package: there is no crash service here, so each
// reported error is kept in TrackedErrors.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static IList<Tuple<Exception, IDictionary<string, string>>> TrackedErrors { get; } = new List<Tuple<Exception, IDictionary<string, string>>>();

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            lock (TrackedErrors)
            {
                TrackedErrors.Add(Tuple.Create(exception, properties));
            }
        }
    }
}
