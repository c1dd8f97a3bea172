/*
 * Asks the platform to enable location.
 */
namespace MidaDex.Mobile.Core.Services.Abstractions
{
    public interface ILocationService
    {
        void RequestEnableLocation();
    }
}
