/*
 * Launcher activity that shows the splash layout while MvvmCross setup runs, then starts
 * FormsActivity before continuing the base startup sequence.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MidaDex.Mobile.Core;
using MvvmCross.Forms.Platforms.Android.Views;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Droid
{
    [Activity(Label = "ePlantator"
        , MainLauncher = true
        , Icon = "@drawable/icon"
        , Theme = "@style/Theme.Splash"
        , NoHistory = true
        , ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashScreen : MvxFormsSplashScreenAppCompatActivity<Setup, CoreApp, App>
    {
        public SplashScreen()
            : base(Resource.Layout.SplashScreen)
        {
        }

        protected override Task RunAppStartAsync(Bundle bundle)
        {
            // Because the activity is marked NoHistory, the splash leaves the back stack, and
            // going back from FormsActivity does not return here.
            StartActivity(typeof(FormsActivity));
            return base.RunAppStartAsync(bundle);
        }
    }
}
