/*
 * Runs a modal carousel over five fixed steps. Prepare must receive the Params before the close
 * command runs, because it sets the first-run flag that the close handler reads. Closing publishes
 * a message asking subscribers to dispose the tutorial images and closes this view model. Then,
 * only on a first run, it navigates to the fields screen for pro users or to the launch ad screen
 * for others.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Services.Abstractions;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace MidaDex.Mobile.Core.ViewModels.Tutorial
{
    /// <summary>
    /// Modal carousel of tutorial steps. After the first run (opened by the GDPR screen) closing
    /// it leads on to the main screen; opened from the settings it only closes.
    /// </summary>
    public class TutorialViewModel : ViewModelBase, IMvxViewModel<TutorialViewModel.Params>
    {
        /// <summary>
        /// Navigation parameter. With IsFirstRun true, closing goes on to the main screen; with
        /// false, closing only dismisses the tutorial.
        /// </summary>
        public class Params
        {
            public bool IsFirstRun { get; }

            public Params(bool isFirstRun)
            {
                IsFirstRun = isFirstRun;
            }
        }

        private readonly IProVersionHelperService _ProVersionHelperService;
        private readonly IMvxMessenger _Messenger;
        /// <summary>
        /// Defaults to false, so if Prepare never runs, the close command behaves as for a tutorial
        /// opened from the settings.
        /// </summary>
        private bool _IsFirstRun;
        /// <summary>
        /// Nothing in this class reads this value or checks it against the count of TutorialItems.
        /// </summary>
        private int _CurrentTutorialPosition;
        private IEdgeAsyncCommand _CloseTutorialCommand;

        /// <summary>
        /// The steps, in display order; the property never gets a new list, so it raises no change
        /// notification.
        /// </summary>
        public IList<TutorialItemType> TutorialItems { get; } = new List<TutorialItemType>
        {
            TutorialItemType.AddField,
            TutorialItemType.CheckWeather,
            TutorialItemType.Calculator,
            TutorialItemType.Push,
            TutorialItemType.CalculationPoints
        };

        public int CurrentTutorialPosition
        {
            get => _CurrentTutorialPosition;
            set
            {
                if (_CurrentTutorialPosition == value)
                {
                    return;
                }

                _CurrentTutorialPosition = value;
                RaisePropertyChanged(() => CurrentTutorialPosition);
            }
        }

        /// <summary>
        /// The tutorial can be closed from any step.
        /// </summary>
        public bool IsCloseButtonVisible { get; } = true;

        public IEdgeAsyncCommand CloseTutorialCommand
        {
            get => _CloseTutorialCommand;
            set
            {
                if (Equals(_CloseTutorialCommand, value))
                {
                    return;
                }

                _CloseTutorialCommand = value;
                RaisePropertyChanged(() => CloseTutorialCommand);
            }
        }

        public TutorialViewModel(IProVersionHelperService proVersionHelperService, IMvxMessenger messenger)
        {
            _ProVersionHelperService = proVersionHelperService;
            _Messenger = messenger;
            CloseTutorialCommand = new EdgeAsyncCommand(CloseTutorialCommandHandler);
        }

        public void Prepare(Params parameter)
        {
            // A null parameter throws here, because IsFirstRun is read without a check.
            _IsFirstRun = parameter.IsFirstRun;
        }

        private async Task CloseTutorialCommandHandler()
        {
            // The message goes out before Close is awaited; releasing the images is left to its
            // subscribers.
            _Messenger.Publish(new DisposeAllImagesFromTutorialMessage(this));
            await NavigationService.Close(this);

            // A tutorial opened from the settings (IsFirstRun false) stops here, right after it
            // closes.
            if (!_IsFirstRun)
            {
                return;
            }

            // After the GDPR screen nothing else opens the main screen.
            if (_ProVersionHelperService.IsProVersion())
            {
                // Same choice as the terms screen: pro users get the fields screen, others the
                // launch ad screen.
                await NavigationService.Navigate<FieldsViewModel>();
            }
            else
            {
                await NavigationService.Navigate<LaunchAdViewModel>();
            }
        }
    }
}
