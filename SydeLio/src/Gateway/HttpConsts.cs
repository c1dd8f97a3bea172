/*
 * Groups the HTTP literals the gateway compares and emits. These are a PATCH method object, the
 * Authorization header name and Basic format, the form file field name, media type strings, and
 * the cache-busting query parameter name.
 */
using System.Net.Http;
namespace SydeLio.Gateway
{
    /// <summary>
    /// Http consts.
    /// </summary>
    public static class HttpConsts
    {

        public static class Method
        {
            /// <summary>
            /// HttpMethod compares by method name ignoring case. HttpGateway's body check therefore
            /// matches any PATCH method object, not only this instance.
            /// </summary>
            public static HttpMethod Patch { get; } = new HttpMethod("PATCH");
        }

        public static class Authorization
        {

            /// <summary>
            /// HttpGateway masks this header's value when it logs request headers.
            /// </summary>
            public const string Header = "Authorization";
            public const string BasicAuthorizationTokenFormat = "Basic {0}";
        }

        public static class HttpFormContent
        {
            public const string File = "file";
        }

        public static class HttpType
        {
            public const string ApplicationJson = "application/json";
            public const string FormEncoded = "application/x-www-form-urlencoded";
            public const string TextHtml = "text/html";
            public const string TextPlain = "text/plain";
            public const string ImagePng = "image/png";
        }

        public static class Parameters
        {
            public const string NoCacheUrlParameter = "noCache";
        }
    }
}
