using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.OS;
using MidaDex.Mobile.Droid.Fragments;
using MidaDex.Mobile.Droid.Services;
using MvvmCross;
using MvvmCross.Forms.Platforms.Android.Views;

namespace MidaDex.Mobile.Droid
{
    /// <summary>
    /// The activity holding the Forms application, started by the splash screen. It owns the Google API
    /// client's connection callbacks, hands sign-in results to GoogleSignInService and asks before the
    /// back key closes the app.
    /// </summary>
    [Activity(Label = "ePlantator"
        , Icon = "@drawable/icon"
        , Theme = "@style/MainTheme"
        , ScreenOrientation = ScreenOrientation.Portrait)]
    public class FormsActivity : MvxFormsAppCompatActivity, GoogleApiClient.IOnConnectionFailedListener, GoogleApiClient.IConnectionCallbacks
    {
        /// <summary>
        /// The back key goes to the Forms pages first; on the main screen it asks whether to close the app.
        /// </summary>
        public override void OnBackPressed()
        {
            OnBackPressed(false);
        }

        /// <summary>
        /// With <paramref name="force"/> the app closes without asking (the close dialog's Yes).
        /// </summary>
        public void OnBackPressed(bool force)
        {
            if (force)
            {
                Finish();
                return;
            }

            // An open menu and a modal page are closed by the Forms activity; pushed pages by the main page.
            var mainPage = Xamarin.Forms.Application.Current?.MainPage;
            if ((mainPage as Xamarin.Forms.MasterDetailPage)?.IsPresented == true || mainPage?.Navigation.ModalStack.Count > 0)
            {
                base.OnBackPressed();
                return;
            }

            if (mainPage != null && mainPage.SendBackButtonPressed())
                return;

            new CloseAppDialog().Show(SupportFragmentManager, nameof(CloseAppDialog));
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == GoogleSignInService.SIGN_IN_RESULT_ID)
            {
                Mvx.IoCProvider.Resolve<GoogleSignInService>().HandleActivityResult(requestCode, resultCode, data);
            }
        }

        #region GoogleApiClient callbacks

        public void OnConnected(Bundle connectionHint) { }

        public void OnConnectionSuspended(int cause) { }

        public void OnConnectionFailed(ConnectionResult result) { }

        #endregion
    }
}
