/*
 * Sends one HTTP request per call and reports the outcome in a response object instead of
 * throwing. MakeRequestAsync builds the response through Builder and returns early with
 * NotConnectedException when offline. Otherwise it runs BeforeRequest, creates a fresh handler and
 * request message, runs BeforeHttpRequest, creates the client, logs, and sends. Exceptions from
 * these steps become the response's Error with IsOk false; the client is then disposed and
 * AfterResponse runs. Subclasses adjust behavior through the three virtual hooks,
 * CreateHttpRequestMessage and Builder.
 */
using Plugin.Connectivity.Abstractions;

namespace SydeLio.Gateway
{
    using Creational;
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text;
    using System.Threading.Tasks;
    using Utils;

    /// <summary>
    /// HTTP based abstract Gateway for HTTP communication.
    /// </summary>
    public class HttpGateway : IGateway
    {
        private const string TAG = nameof(HttpGateway);

        private readonly IConnectivity _Connectivity;

        public bool UseDefaultProxy { get; set; }

        public virtual IBuilder Builder { get; set; }

        public ILogWriter LogWriter => ConfigProvider.Instance.LogWriter;

        public HttpGateway(IServiceLocator serviceLocator, IConnectivity connectivity)
        {
            Builder = new Builder(serviceLocator);
            _Connectivity = connectivity;
        }

        /// <summary>
        /// The request must derive from BaseHttpRequest and the built response from
        /// BaseHttpResponse, because both are cast with as and then used directly.
        /// </summary>
        public virtual async Task<TResponse> MakeRequestAsync<TResponse>(IRequest request) where TResponse : class, IResponse
        {
            LogWriter.WriteLog(TAG, "Start MakeRequestAsync");

            var httpRequest = request as BaseHttpRequest;
            var response = this.Builder.Create<TResponse>().Build();
            var httpResponse = response as BaseHttpResponse;

            HttpClient httpClient = null;
            try
            {
                // The offline path returns from inside try, so neither BeforeRequest nor
                // AfterResponse runs, and the finally block sees a null client.
                if (!_Connectivity.IsConnected)
                {
                    httpResponse.IsOk = false;
                    httpResponse.Error = new NotConnectedException();
                    return response;
                }


                await BeforeRequest(httpRequest);

                // A new handler per request carries that request's redirect and proxy settings.
                var httpClientHandler = CreateHttpClientHandler(httpRequest);

                var httpRequestMessage = CreateHttpRequestMessage(httpRequest);

                await BeforeHttpRequest(httpClientHandler, httpRequestMessage);

                httpClient = CreateHttpClient(httpRequest, httpClientHandler);

                // Authorization values are masked here, and GetRequestBody is called again only to
                // produce the body text for this log line.
                LogWriter.WriteLog(TAG, $"Sending httpRequest to: {httpRequestMessage.RequestUri}," +
                                        "\nwith headers:\n" + FormatHeadersForLog(httpRequestMessage.Headers) +
                                        ",\n" + FormatHeadersForLog(httpClient.DefaultRequestHeaders) + "," +
                                        $"\nmethod: {httpRequest.HttpRequest.Method}," +
                                        "\nbody: " + httpRequest.GetRequestBody());

                await SendRequest(httpClient, httpRequest, httpRequestMessage, httpResponse);
            }
            catch (Exception ex)
            {
                // Any failure lands here with IsOk false, including an invalid URL or a successful
                // response whose content type SetResult rejects.
                httpResponse.IsOk = false;
                httpResponse.Error = ex;

                LogWriter.LogException(TAG, "Exception in MakeRequestAsync", ex);
            }
            finally
            {
                // Disposing the client also disposes the handler it was constructed with.
                httpClient?.Dispose();
            }

            // Runs after the client is disposed, on both success and failure, but not on the
            // offline path.
            await AfterResponse(httpResponse);

            return response;
        }

        private static string FormatHeadersForLog(HttpHeaders headers)
        {
            var builder = new StringBuilder();
            foreach (var header in headers)
            {
                // Header names are matched ignoring case, and multi-valued headers are joined with
                // ", ". For example, "authorization: Bearer x" is logged as "authorization: ***".
                var value = string.Equals(header.Key, HttpConsts.Authorization.Header, StringComparison.OrdinalIgnoreCase) ? "***" : string.Join(", ", header.Value);
                builder.Append(header.Key).Append(": ").Append(value).Append("\n");
            }

            return builder.ToString();
        }

        protected HttpClient CreateHttpClient(BaseHttpRequest request, HttpClientHandler httpClientHandler)
        {
            var httpClient = new HttpClient(httpClientHandler);

            if (!string.IsNullOrEmpty(request.HttpRequest.AcceptType))
            {
                // An Accept value that is not a valid media type throws FormatException, which
                // MakeRequestAsync stores as the error.
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(request.HttpRequest.AcceptType));
            }

            foreach (var header in request.HttpRequest.Headers)
            {
                // TryAddWithoutValidation skips value parsing. For names that belong on content,
                // such as Content-Type, it returns false and the header is silently dropped.
                httpClient.DefaultRequestHeaders.TryAddWithoutValidation(header.Key, header.Value);
            }

            return httpClient;
        }

        private HttpClientHandler CreateHttpClientHandler(BaseHttpRequest request)
        {
            var httpClientHandler = new HttpClientHandler()
            {
                AllowAutoRedirect = request.HttpRequest.AllowAutoRedirect
            };

            // Without this flag the handler keeps its default proxy behavior.
            if (UseDefaultProxy)
            {
                httpClientHandler.UseProxy = true;
                httpClientHandler.Proxy = WebRequest.DefaultWebProxy;
            }

            return httpClientHandler;
        }

        protected virtual HttpRequestMessage CreateHttpRequestMessage(BaseHttpRequest request)
        {
            // GetUrl adds the timestamped noCache parameter when IgnoreCache is set.
            var url = request.GetUrl();

            // new Uri throws UriFormatException for a relative or malformed URL.
            var httpRequestMessage = new HttpRequestMessage()
            {
                Method = request.HttpRequest.Method,
                RequestUri = new Uri(url)
            };

            // A multipart request gets form content whatever its method; only other requests fall
            // through to the method check.
            var multipartFormRequest = request as IMultipartFormRequest;
            if (null != multipartFormRequest)
            {
                // The boundary is ten dashes plus a GUID in N format (32 hex digits without
                // hyphens), so it differs for each request.
                var multipartForm = new MultipartFormDataContent($"----------{Guid.NewGuid():N}");
                multipartFormRequest.FillMultipartForm(multipartForm);
                httpRequestMessage.Content = multipartForm;
            }
            else if (request.HttpRequest.Method == HttpMethod.Post || request.HttpRequest.Method == HttpMethod.Put || request.HttpRequest.Method == HttpConsts.Method.Patch)
            {
                // Only POST, PUT and PATCH get a string body, encoded as UTF-8 with the request's
                // ContentType. GET and the other methods send no content.
                httpRequestMessage.Content = new StringContent(request.GetRequestBody(), Encoding.UTF8, request.HttpRequest.ContentType);
            }

            return httpRequestMessage;
        }

        private async Task SendRequest<TResponse>(HttpClient httpClient, BaseHttpRequest request, HttpRequestMessage httpRequestMessage, TResponse response) where TResponse : BaseHttpResponse
        {
            // Non-2xx status codes do not throw here; they only lead to IsOk being false.
            var httpResponse = await httpClient.SendAsync(httpRequestMessage);

            // The raw message is kept so callers can inspect status and headers even when the
            // status is a failure.
            response.ProtocolResponse = httpResponse;

            response.IsOk = httpResponse.IsSuccessStatusCode;

            using (var stream = await httpResponse.Content.ReadAsStreamAsync())
            {
                using (var memStream = new MemoryStream())
                {
                    // The body is copied so it can be logged without consuming the stream that
                    // SetResult reads. Rewinding stream.Position assumes the content stream is
                    // seekable.
                    stream.CopyTo(memStream);
                    stream.Position = 0;
                    memStream.Position = 0;

                    LogWriter.WriteLog(TAG, "Response from: " + httpRequestMessage.RequestUri);
                    LogWriter.WriteLog(TAG, "Response status: " + httpResponse.StatusCode);

                    // The body is logged only for JSON, judged by the response header or the
                    // response object's ContentType, the same test BaseHttpResponse applies.
                    if (httpResponse.Content?.Headers?.ContentType?.MediaType == HttpConsts.HttpType.ApplicationJson ||
                        response.ContentType == HttpConsts.HttpType.ApplicationJson)
                    {
                        LogWriter.WriteLog(TAG, "Response body: " + memStream.ReadToEnd());
                    }
                }


                // For a failure status, Result is not filled and no Error is assigned here.
                if (!response.IsOk)
                {
                    return;
                }

                response.SetResult(httpResponse, stream);
            }
        }

        /// <summary>
        /// BeforeHttpRequest sees the handler and message before the client exists, so any change
        /// to either applies to this send.
        /// </summary>
        protected virtual async Task BeforeHttpRequest(HttpClientHandler httpClientHandler, HttpRequestMessage httpRequestMessage)
        {
        }

        protected virtual async Task BeforeRequest(BaseHttpRequest request)
        {
        }

        protected virtual async Task AfterResponse(BaseHttpResponse response)
        {
        }
    }
}
