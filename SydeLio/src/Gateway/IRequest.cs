namespace SydeLio.Gateway
{
    /// <summary>
    /// Marker of a request the gateway can send.
    /// </summary>
    public interface IRequest
    {
    }
}
