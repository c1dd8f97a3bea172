using System;

namespace SydeLio.Gateway
{
    /// <summary>
    /// Outcome of a gateway call: IsOk, the error when it failed, and the protocol's own response
    /// (an HttpResponseMessage for HTTP).
    /// </summary>
    public interface IResponse
    {
        bool IsOk { get; }

        Exception Error { get; }

        object ProtocolResponse { get; }
    }

    /// <summary>
    /// A response that carries a result.
    /// </summary>
    public interface IResponse<out TResult> : IResponse
    {
        TResult Result { get; }
    }

    /// <summary>
    /// A response whose result is the raw body.
    /// </summary>
    public interface IRawResponse : IResponse<string>
    {
    }
}
