namespace SydeLio.Gateway
{
    /// <summary>
    /// Base for http multipart form file and data request
    /// </summary>
    public abstract class BaseMultipartFormRequest : BaseHttpRequest, IMultipartFormRequest
    {
        /// <summary>
        /// Marker base; HttpGateway takes the multipart path only for requests that implement
        /// IMultipartFormRequest.
        /// </summary>
        protected BaseMultipartFormRequest()
        {
        }

        public abstract void FillMultipartForm(System.Net.Http.MultipartFormDataContent multipartForm);
    }
}
