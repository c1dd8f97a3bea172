/*
 * Checks which single notice the response error helper shows the user for each kind of failed
 * response, and that a successful response shows none. A notice service records one label for each
 * method called, and a settable response type lets each case fill just the one property that
 * defines it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Network.Utils;
using SydeLio.Gateway;
using Xunit;

namespace MidaDex.Mobile.Tests.Core
{
    public class NetworkResponseErrorNotificationHelperTests
    {
        private class Notices : INetworkResponseErrorNotificationService
        {
            /// <summary>
            /// Labels in call order; the assertion compares the whole list, so an extra or repeated
            /// notice fails the case.
            /// </summary>
            public readonly List<string> Shown = new List<string>();

            public Task NotifyUserAboutParsingErrorAsync() => Show("parsing");
            public Task NotifyUserThatThereIsNoConnectionAsync() => Show("no connection");
            public Task NotifyUserAboutNotFoundErrorAsync() => Show("not found");
            public Task NotifyUserAboutServerErrorAsync() => Show("server");
            public Task NotifyUserAboutGeneralErrorAsync() => Show("general");

            private Task Show(string notice)
            {
                Shown.Add(notice);
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Unset properties keep their defaults: IsOk false, Error and ProtocolResponse null.
        /// </summary>
        private class Response : IResponse
        {
            public bool IsOk { get; set; }
            public Exception Error { get; set; }
            public object ProtocolResponse { get; set; }
        }

        /// <summary>
        /// Each row names a failure case and the label expected for it; null means no notice at
        /// all.
        /// </summary>
        [Theory]
        [InlineData("parsing", "parsing")]
        [InlineData("offline", "no connection")]
        [InlineData("http 404", "not found")]
        [InlineData("http 402", "server")]
        [InlineData("other", "general")]
        [InlineData("ok", null)]
        public async Task TellsTheUserWhatKindOfFailureHappened(string failure, string expectedNotice)
        {
            var response = new Response();
            switch (failure)
            {
                case "parsing": response.Error = new ResponseParsingException(new FormatException()); break;
                case "offline": response.Error = new NotConnectedException(); break;
                case "http 404": response.ProtocolResponse = new HttpResponseMessage(HttpStatusCode.NotFound); break;
                // A non-success status other than 404 is expected to give the server notice, not
                // the general one.
                case "http 402": response.ProtocolResponse = new HttpResponseMessage(HttpStatusCode.PaymentRequired); break;
                // An error that is neither a parsing nor a connection error gives the general
                // notice.
                case "other": response.Error = new InvalidOperationException(); break;
                case "ok": response.IsOk = true; break;
            }
            var notices = new Notices();

            await new NetworkResponseErrorNotificationHelper(notices).GetSyncResultFromResponseAsync(response);

            // A null expectation becomes an empty array, so the ok case passes only when nothing
            // was shown.
            Assert.Equal(expectedNotice == null ? new string[0] : new[] { expectedNotice }, notices.Shown);
        }
    }
}
