using System.Threading.Tasks;
using SydeLio.Creational;

namespace SydeLio.Gateway
{
    /// <summary>
    /// Sends requests and builds their responses.
    /// </summary>
    public interface IGateway
    {
        IBuilder Builder { get; }

        Task<TResponse> MakeRequestAsync<TResponse>(IRequest request) where TResponse : class, IResponse;
    }
}
