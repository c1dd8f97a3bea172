// Stand-in of MvvmCross's view presenter interface (called members only): what the navigation service
// asks to show and close pages. The Forms presenter (MvvmCross.Forms) implements it.
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace MvvmCross.Views
{
    public interface IMvxViewPresenter
    {
        /// <summary>Shows the page of <see cref="MvxViewModelInstanceRequest.ViewModelInstance"/>.</summary>
        Task<bool> Show(MvxViewModelInstanceRequest request);

        /// <summary>Removes the page bound to <paramref name="viewModel"/>; false when it can't be closed.</summary>
        Task<bool> Close(IMvxViewModel viewModel);
    }
}
