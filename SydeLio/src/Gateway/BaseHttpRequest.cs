namespace SydeLio.Gateway
{
    using Extensions;
    using System.Net.Http;

    /// <summary>
    /// Base for POST and other complex requests.
    /// </summary>
    public abstract class BaseHttpRequest : IRequest
    {
        /// <summary>
        /// Every request starts as a GET with an empty header map; subclasses change Method and the
        /// content type as needed.
        /// </summary>
        protected BaseHttpRequest()
        {
            // Default
            HttpRequest = new HttpRequestData() { Method = HttpMethod.Get };
        }

        /// <summary>
        /// Http request.
        /// </summary>
        /// <value>
        /// The HTTP request.
        /// </value>
        public HttpRequestData HttpRequest
        {
            get; set;
        }

        /// <summary>
        /// Gets the URL.
        /// </summary>
        /// <returns></returns>
        public string GetUrl()
        {
            var baseUrl = GetUrlInternal();
            // The timestamp changes on each call, so two GetUrl calls for one request give
            // different URLs; HttpGateway calls it once per message.
            if (HttpRequest.IgnoreCache)
            {
                baseUrl = this.AddIgnoreCacheParameter(baseUrl);
            }
               
            return baseUrl;
        }

        /// <summary>
        /// Gets the request body.
        /// </summary>
        /// <returns></returns>
        public virtual string GetRequestBody()
        {
            // Empty by default, yet POST, PUT and PATCH still send this value as string content.
            return string.Empty;
        }

        protected abstract string GetUrlInternal();

        private string AddIgnoreCacheParameter(string url)
        {
            return url.AddUrlParameter(HttpConsts.Parameters.NoCacheUrlParameter, System.DateTime.Now.Ticks.ToString());
        }
    }
}
