namespace SydeLio.Gateway
{
    using System.Collections.Generic;
    using System.Net.Http;

    /// <summary>
    /// Holds HTTP request data.
    /// </summary>
    public class HttpRequestData
    {
        /// <summary>
        /// Headers is never null. Each entry is one value per name and is added to the client's
        /// default headers.
        /// </summary>
        public HttpRequestData()
        {
            Headers = new Dictionary<string, string>();
        }

        public HttpMethod Method { get; set; }

        /// <summary>
        /// Gets or sets the type of the accept.
        /// </summary>
        /// <value>
        /// The type of the accept.
        /// </value>
        public string AcceptType { get; set; }

        /// <summary>
        /// Gets or sets the type of the content.
        /// </summary>
        /// <value>
        /// The type of the content.
        /// </value>
        public string ContentType { get; set; }

        /// <summary>
        /// Gets the headers.
        /// </summary>
        /// <value>
        /// The headers.
        /// </value>
        public Dictionary<string, string> Headers { get; }

        public bool IgnoreCache { get; set; }
        /// <summary>
        /// With this false, a 3xx reply is returned as is, and its status falls outside the success
        /// range.
        /// </summary>
        public bool AllowAutoRedirect { get; set; }
    }
}
