/*
 * Backs a screen with a premium-code entry box and buttons to call or mail support and to open the
 * pro version in the store. Each command hands its work straight to a single service. The
 * synchronous handlers return completed tasks so all four commands fit the async command type.
 */
using System.Threading.Tasks;
using System.Windows.Input;

using MvvmCross.ViewModels;

using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Services.Abstractions;

namespace MidaDex.Mobile.Core.ViewModels
{
    public class MoreFieldsViewModel : MvxViewModel
    {
        private readonly IPremiumCodeService _PremiumCodeService;
        private readonly ISupportCommunicationHelperService _SupportCommunicationHelperService;
        private readonly IProVersionHelperService _ProVersionHelperService;

        private string _PremiumCode;
        public string PremiumCode
        {
            get { return _PremiumCode; }
            set
            {
                // Ordinal comparison, so a change of letter case counts as a new value and raises
                // a notification.
                if (string.Equals(_PremiumCode, value))
                    return;

                _PremiumCode = value;

                RaisePropertyChanged(() => PremiumCode);
            }
        }

        /// <summary>
        /// The commands are get-only and assigned once in the constructor, so they need no change
        /// notification.
        /// </summary>
        public ICommand ConfirmCodeCommand { get; }

        public ICommand CallSupportCommand { get; }

        public ICommand ShowProVersionCommand { get; }

        public ICommand MailSupportCommand { get; }

        public MoreFieldsViewModel(
            IPremiumCodeService premiumCodeService,
            ISupportCommunicationHelperService supportCommunicationHelperService,
            IProVersionHelperService proVersionHelperService)
        {
            _PremiumCodeService = premiumCodeService;
            _SupportCommunicationHelperService = supportCommunicationHelperService;
            _ProVersionHelperService = proVersionHelperService;

            ConfirmCodeCommand = new EdgeAsyncCommand(ConfirmCodeCommandHandler);
            CallSupportCommand = new EdgeAsyncCommand(CallSupportCommandHandler);
            MailSupportCommand = new EdgeAsyncCommand(MailSupportCommandHandler);
            ShowProVersionCommand = new EdgeAsyncCommand(ShowProVersionCommandHandler);
        }

        #region Private Sync Methods
        private Task CallSupportCommandHandler()
        {
            _SupportCommunicationHelperService.CallSales();
            return Task.FromResult(true);
        }

        private Task MailSupportCommandHandler()
        {
            _SupportCommunicationHelperService.SendEmail();
            return Task.FromResult(true);
        }

        /// <summary>
        /// The store page opens only when the app is not already the pro version; otherwise the
        /// command does nothing.
        /// </summary>
        private Task ShowProVersionCommandHandler()
        {
            if (!_ProVersionHelperService.IsProVersion())
            {
                _ProVersionHelperService.ShowInStore();
            }
            return Task.FromResult(true);
        }
        #endregion

        #region Private Async Methods
        /// <summary>
        /// PremiumCode is passed as entered, including null when the user has typed nothing; what a
        /// code does is decided by the premium code service.
        /// </summary>
        private async Task ConfirmCodeCommandHandler()
        {
            await _PremiumCodeService.UsePremiumCode(PremiumCode);
        }
        #endregion
    }
}
