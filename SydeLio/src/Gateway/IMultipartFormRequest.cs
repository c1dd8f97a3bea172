using System.Net.Http;

namespace SydeLio.Gateway
{
    /// <summary>
    /// A request sent as a multipart form, which it fills itself.
    /// </summary>
    public interface IMultipartFormRequest : IRequest
    {
        void FillMultipartForm(MultipartFormDataContent multipartForm);
    }
}
