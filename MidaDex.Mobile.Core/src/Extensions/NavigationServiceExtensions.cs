/*
 * Navigates to a view model from a thread-pool task after a one-millisecond delay, so navigation
 * never starts synchronously inside the caller's own call.
 */
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Extensions
{
    public static class NavigationServiceExtensions
    {
        // Workaround for cyclic navigation error
        // See: https://github.com/MvvmCross/MvvmCross/issues/3442
        public static async Task NavigateAsync<T>(this IMvxNavigationService service) where T : IMvxViewModel
        {
            await Task.Run(async () =>
            {
                await Task.Delay(1);
                await service.Navigate<T>();
            }).ConfigureAwait(true);
        }
    }
}
