// Stand-in of MvvmCross.Forms's platform-neutral setup (called members only): the Forms parts a platform
// setup (e.g. the Android Forms setup stand-in) derives from.
using MvvmCross.Base;
using MvvmCross.Core;
using MvvmCross.Forms.Presenters;
using MvvmCross.Views;
using Xamarin.Forms;

namespace MvvmCross.Forms.Core
{
    /// <summary>Runs work on the Forms main thread through Device.BeginInvokeOnMainThread.</summary>
    public class MvxFormsMainThreadDispatcher : MvxMainThreadAsyncDispatcher
    {
        public MvxFormsMainThreadDispatcher() : base(Device.BeginInvokeOnMainThread, () => !Device.IsInvokeRequired)
        {
        }
    }

    /// <summary>
    /// <see cref="MvxSetup"/> with the Forms main-thread dispatcher and the Forms page presenter
    /// registered as IMvxViewPresenter. The host creates <see cref="FormsApplication"/> on the main
    /// thread (after Forms is initialised) and hands it to its platform, then starts the app.
    /// </summary>
    public abstract class MvxFormsSetup : MvxSetup
    {
        private Application _FormsApplication;

        public MvxFormsPagePresenter FormsPagePresenter { get; private set; }

        public Application FormsApplication
        {
            get
            {
                if (_FormsApplication == null)
                {
                    _FormsApplication = CreateFormsApplication();
                    if (FormsPagePresenter != null)
                        FormsPagePresenter.FormsApplication = _FormsApplication;
                }

                return _FormsApplication;
            }
        }

        protected abstract Application CreateFormsApplication();

        protected override IMvxMainThreadAsyncDispatcher CreateMainThreadDispatcher()
        {
            return new MvxFormsMainThreadDispatcher();
        }

        protected override void InitializeViewPresenter()
        {
            FormsPagePresenter = new MvxFormsPagePresenter(_FormsApplication);
            Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(FormsPagePresenter);
        }
    }
}
