/*
 * Builds a yes/no dialog asking whether to close the app, with an optional native ad above the
 * question. OnCreateDialog builds a vertical LinearLayout (ad view first, then the message text)
 * and hands it to PrepareDialog, which wraps it in an AppCompat AlertDialog on the current
 * activity. Services come from the MvvmCross container in the constructor. Yes calls the
 * FormsActivity's OnBackPressed(true), and No does nothing further.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Ads;
using MidaDex.Mobile.Localization;
using MvvmCross;
using Plugin.CurrentActivity;

namespace MidaDex.Mobile.Droid.Fragments
{
    public class CloseAppDialog : AppCompatDialogFragment
    {
        #region Private

        readonly IProVersionHelperService _proVersionHelperService;
        readonly Services.NativeAdMobCoordinator _adMobCoordinator;

        #endregion

        #region Constructor

        /// <summary>
        /// Dependencies are resolved from the MvvmCross container at construction, and each dialog
        /// instance gets its own NativeAdMobCoordinator.
        /// </summary>
        public CloseAppDialog()
        {
            _proVersionHelperService = Mvx.Resolve<IProVersionHelperService>();

            _adMobCoordinator = new Services.NativeAdMobCoordinator(Mvx.Resolve<IAdDataProviderService>(),
                                                                    Mvx.Resolve<IAdMobService>(),
                                                                    Mvx.Resolve<IAdEdgeService>());
        }

        #endregion

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            base.OnCreateDialog(savedInstanceState);

            return PrepareDialog(SetUpDialogCustomView());
        }

        #region Private

        private View SetUpDialogCustomView()
        {
            var mainLayout = new LinearLayout(Context)
            {
                Orientation = Orientation.Vertical
            };
            mainLayout.LayoutParameters = new LinearLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            AddAdViewIfNeeded(mainLayout);

            AddMessageView(mainLayout);

            return mainLayout;
        }

        /// <summary>
        /// Leaves the layout untouched for pro users, or when the coordinator has no ad view to
        /// give.
        /// </summary>
        private void AddAdViewIfNeeded(ViewGroup mainLayout)
        {
            if (_proVersionHelperService.IsProVersion())
                return;

            var adView = _adMobCoordinator.GetAdView(Context);

            if (adView == null)
                return;

            // Added before the message, so the ad sits on top, full width and only as tall as its
            // content.
            mainLayout.AddView(adView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        }

        private void AddMessageView(ViewGroup mainLayout)
        {
            TextView textView = new TextView(Context)
            {
                Text = AppResources.RES_CLOSE_APP_QUESTION
            };
            LinearLayout.LayoutParams textParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent,
                                                                                 ViewGroup.LayoutParams.WrapContent);
            var margin = DpToPx(16);
            textParams.SetMargins(margin, margin, margin, 0);
            mainLayout.AddView(textView, textParams);
        }

        /// <summary>
        /// Scales by screen density and truncates: 16 dp is 32 px at density 2.0 and 21 px at 1.33.
        /// </summary>
        private int DpToPx(int dpValue) => (int)(dpValue * Resources.DisplayMetrics.Density);

        /// <summary>
        /// Being static, it builds on CrossCurrentActivity's activity rather than the fragment's
        /// own Context.
        /// </summary>
        static Dialog PrepareDialog(View customView)
        {
            var builder = new global::Android.Support.V7.App.AlertDialog.Builder(CrossCurrentActivity.Current.Activity);
            builder.SetView(customView);
            builder.SetCancelable(false);
            builder.SetPositiveButton(AppResources.RES_CMN_YES, (s, e) =>
            {
                OnButtonClicked(true);
            });
            builder.SetNegativeButton(AppResources.RES_CMN_NO, (s, e) =>
            {
                OnButtonClicked(false);
            });
            var dialog = builder.Create();
            // Disposing drops only the builder's managed wrapper; the dialog from Create is still
            // returned and used.
            builder.Dispose();
            return dialog;
        }

        static void OnButtonClicked(bool result)
        {
            if (result)
            {
                // Only Yes acts, and only when the current activity is a FormsActivity; otherwise
                // the click has no further effect.
                var activity = CrossCurrentActivity.Current.Activity as FormsActivity;
                activity?.OnBackPressed(true);
            }
        }

        #endregion
    }
}
