/*
 * Loads the partner list once in Initialize and binds it, with a command that acts only on a
 * banner with a non-empty link: it logs a tracker event under "PartnersCategory" with the link as
 * its label, then hands the link to the device service to open. Both bound properties raise change
 * notification only when the new value is not Equals to the old one, so assigning the same list
 * instance again does nothing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Services.Abstractions;

namespace MidaDex.Mobile.Core.ViewModels
{
    /// <summary>
    /// Partner banners from the server; tapping one opens the partner's link.
    /// </summary>
    public class PartnersViewModel : ViewModelBase
    {
        private readonly IPartnersDataProvider _PartnersDataProvider;
        private readonly IDeviceService _DeviceService;
        private readonly ITrackerService _TrackerService;
        private IList<Partner> _Partners;
        private IEdgeAsyncCommand<Partner> _RedirectToPartnerCommand;

        public IList<Partner> Partners
        {
            get => _Partners;
            set
            {
                if (Equals(_Partners, value))
                {
                    return;
                }

                _Partners = value;
                RaisePropertyChanged(() => Partners);
            }
        }

        public IEdgeAsyncCommand<Partner> RedirectToPartnerCommand
        {
            get => _RedirectToPartnerCommand;
            set
            {
                if (Equals(_RedirectToPartnerCommand, value))
                {
                    return;
                }

                _RedirectToPartnerCommand = value;
                RaisePropertyChanged(() => RedirectToPartnerCommand);
            }
        }

        public PartnersViewModel(IPartnersDataProvider partnersDataProvider, IDeviceService deviceService, ITrackerService trackerService)
        {
            _PartnersDataProvider = partnersDataProvider;
            _DeviceService = deviceService;
            _TrackerService = trackerService;
            // The command is created in the constructor, so it exists before the view binds to it;
            // its handler is the only code here that calls the tracker and device services.
            RedirectToPartnerCommand = new EdgeAsyncCommand<Partner>(RedirectToPartnerCommandHandler);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // Partners stays null until Query completes, so the view sees a null list while
            // loading.
            Partners = await _PartnersDataProvider.Query();
        }

        private Task RedirectToPartnerCommandHandler(Partner partner)
        {
            // A banner without a link only shows itself.
            if (!string.IsNullOrEmpty(partner?.RedirectUrl))
            {
                // Tracking comes first, so an exception from TrackEvent would stop the link from
                // being opened.
                _TrackerService.TrackEvent("PartnersCategory", partner.RedirectUrl);
                _DeviceService.OpenUri(partner.RedirectUrl);
            }
            // The handler does all its work synchronously and returns an already completed task; a
            // null partner, or a link that is null or empty, ends here without tracking or opening
            // anything.
            return Task.FromResult(true);
        }
    }
}
