/*
 * Root application that builds its XAML-defined resources and, on each resume, rechecks the
 * subscription status when the pro version is active.
 */
using System;
using MidaDex.Mobile.Core.Services.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        IProVersionHelperService _proVersionHelperService;

        public App()
		{
			InitializeComponent();
		}

        protected override async void OnResume()
        {
            base.OnResume();

            // The helper is resolved from the MvvmCross container on the first resume, not in the
            // constructor, and kept in the field for later resumes.
            if (_proVersionHelperService == null) 
            {
                _proVersionHelperService = MvvmCross.Mvx.Resolve<IProVersionHelperService>();
            }

            if (_proVersionHelperService.IsProVersion()) {                

                await _proVersionHelperService.CheckSubscriptionStatus();
            }
        }
    }
}
