/*
 * Drives the HTTP gateway end to end against the loopback server. Each test builds an item request
 * through the gateway's builder, sends it, and checks what the typed response reports as success,
 * result and error for a valid JSON answer, an HTML answer, a malformed JSON body and a
 * disconnected device. A final test exercises the URL parameter helper on its own. xUnit creates a
 * new instance for every test, so each test gets its own server and locator, and Dispose closes
 * that server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Connectivity;
using SydeLio;
using SydeLio.Extensions;
using SydeLio.Gateway;
using Xunit;

namespace MidaDex.Mobile.Tests.Gateway
{
    public class HttpGatewayTests : IDisposable
    {
        /// <summary>
        /// Covers three outcomes: valid JSON, a non-JSON content type, and a JSON content type
        /// whose body cannot be parsed.
        /// </summary>
        private readonly LoopbackServer _Server = new LoopbackServer(new Dictionary<string, Tuple<string, string>>
        {
            ["/item"] = Tuple.Create("application/json; charset=utf-8", "{\"Name\":\"Field A\",\"Count\":3}"),
            ["/page"] = Tuple.Create("text/html", "<html>maintenance</html>"),
            ["/broken"] = Tuple.Create("application/json", "{\"Name\": [unclosed"),
        });

        private readonly IGateway _Gateway;

        public HttpGatewayTests()
        {
            var locator = new TestServiceLocator();
            // RegisterType gives a fresh request and response object on each resolve, so no state
            // carries over between sends.
            locator.RegisterType<IItemRequest, ItemHttpRequest>();
            locator.RegisterType<IItemResponse, ItemHttpResponse>();
            CrossGateway.Initialize(locator, new CrossGateway.ConfigurationBuilder().Build());
            // BaseUrl is static, so it is pointed at this test's server on every construction.
            ItemHttpRequest.BaseUrl = _Server.BaseUrl;
            _Gateway = CrossGateway.CurrentHttpGateway;
            // The gateway is built once per process; each test points it at its own locator.
            ((HttpGateway)_Gateway).Builder = new SydeLio.Creational.Builder(locator);
        }

        public void Dispose() => _Server.Dispose();

        private Task<IItemResponse> Send(string path)
        {
            // The path has no leading slash because BaseUrl already ends in one; "item" reaches
            // the server as "/item".
            var request = _Gateway.Builder.Create<IItemRequest>().With(x => x.Path = path).And(x => x.Email = "jan+farm@example.com").Build();
            return _Gateway.MakeRequestAsync<IItemResponse>(request);
        }

        [Fact]
        public async Task BuiltRequestIsSentOverHttpAndTheJsonAnswerBecomesTheResult()
        {
            var response = await Send("item");

            Assert.True(response.IsOk, response.Error?.ToString());
            Assert.Equal("Field A", response.Result.Name);
            Assert.Equal(3, response.Result.Count);
            // Single also proves that exactly one request arrived; the '+' and '@' in the email
            // arrive escaped as %2B and %40.
            Assert.Equal("?email=jan%2Bfarm%40example.com", _Server.Queries.Single());
        }

        [Fact]
        public async Task NonJsonAnswerEndsInNotSupportedError()
        {
            var response = await Send("page");

            Assert.False(response.IsOk);
            // The "/page" answer is sent as text/html, so the body is never parsed as JSON.
            Assert.IsType<NotSupportedException>(response.Error);
            Assert.Null(response.Result);
        }

        [Fact]
        public async Task UnparseableBodyEndsInResponseParsingException()
        {
            var response = await Send("broken");

            Assert.False(response.IsOk);
            Assert.IsType<ResponseParsingException>(response.Error);
        }

        [Fact]
        public async Task NotConnectedEndsInNotConnectedExceptionWithoutSending()
        {
            // IsConnected can be set on DeviceConnectivity; the value is shared across the whole
            // process, so the finally block restores it for the other tests.
            var connectivity = (DeviceConnectivity)CrossConnectivity.Current;
            connectivity.IsConnected = false;
            try
            {
                var response = await Send("item");

                Assert.False(response.IsOk);
                Assert.IsType<NotConnectedException>(response.Error);
                // An empty queue shows the gateway stopped before making any HTTP call.
                Assert.Empty(_Server.Queries);
            }
            finally
            {
                connectivity.IsConnected = true;
            }
        }

        [Fact]
        public void AddUrlParameterChainsAndEscapes()
        {
            var url = "api/verify".AddUrlParameter("email", "jan+farm@example.com").AddUrlParameter("code", 1234).AddUrlParameter("excel", true);

            // The first parameter gets '?' and later ones '&'; the integer is written as is and
            // true is written as "true".
            Assert.Equal("api/verify?email=jan%2Bfarm%40example.com&code=1234&excel=true", url);
        }
    }
}
