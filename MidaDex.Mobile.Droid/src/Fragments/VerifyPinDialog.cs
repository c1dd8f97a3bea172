/*
 * Shows a PIN entry dialog: a message and an EditText, built in code inside a vertical
 * LinearLayout and wrapped in an AppCompat AlertDialog with OK and Cancel buttons. Every outcome
 * is reported through ResultEvent as a confirmed flag plus the EditText's current text. OK gives
 * true, while Cancel and OnCancel give false. The dialog keeps no result itself, so a subscriber
 * such as VerificationPinProvider must attach to ResultEvent before showing it.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using MidaDex.Mobile.Localization;
using Plugin.CurrentActivity;
using System;

namespace MidaDex.Mobile.Droid.Fragments
{
    public class VerifyPinDialog : AppCompatDialogFragment
    {
        #region Private

        /// <summary>
        /// Created in AddMessageView during OnCreateDialog, and read later by the button and cancel
        /// handlers.
        /// </summary>
        private EditText _Pin;

        #endregion

        /// <summary>
        /// Arguments are (confirmed, text). The typed text is passed even when not confirmed, so
        /// subscribers must decide by the flag.
        /// </summary>
        public event Action<bool, string> ResultEvent;

        #region Public

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            base.OnCreateDialog(savedInstanceState);

            return PrepareDialog(SetUpDialogCustomView());
        }

        #endregion

        #region Private

        private View SetUpDialogCustomView()
        {
            var mainLayout = new LinearLayout(Context)
            {
                Orientation = Orientation.Vertical
            };
            mainLayout.LayoutParameters = new LinearLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            AddMessageView(mainLayout);

            return mainLayout;
        }

        private void AddMessageView(ViewGroup mainLayout)
        {
            TextView textView = new TextView(Context)
            {
                Text = AppResources.RES_LOGIN_WITH_GOOGLE_VERIFICATION_PIN
            };
            LinearLayout.LayoutParams textParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            var margin = DpToPx(16);
            textParams.SetMargins(margin, margin, margin, 0);
            mainLayout.AddView(textView, textParams);

            // The PIN field spans the full width, with the same 16 dp side and top margins as the
            // message and no bottom margin.
            LinearLayout.LayoutParams pinParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            pinParams.SetMargins(margin, margin, margin, 0);

            _Pin = new EditText(Context);
            mainLayout.AddView(_Pin, pinParams);
        }

        private int DpToPx(int dpValue) => (int)(dpValue * Resources.DisplayMetrics.Density);

        private Dialog PrepareDialog(View customView)
        {
            var builder = new global::Android.Support.V7.App.AlertDialog.Builder(CrossCurrentActivity.Current.Activity);
            builder.SetView(customView);
            builder.SetCancelable(false);
            builder.SetPositiveButton(AppResources.RES_CMN_OK, (s, e) =>
            {
                OnButtonClicked(true);
            });
            builder.SetNegativeButton(AppResources.RES_CMN_CANCEL, (s, e) =>
            {
                OnButtonClicked(false);
            });

            var dialog = builder.Create();
            builder.Dispose();
            return dialog;
        }

        /// <summary>
        /// Runs when the dialog is cancelled instead of answered by a button, reporting false with
        /// whatever was typed before the base handling runs.
        /// </summary>
        public override void OnCancel(IDialogInterface dialog)
        {
            ResultEvent?.Invoke(false, _Pin.Text);
            base.OnCancel(dialog);
        }

        /// <summary>
        /// An instance method, unlike CloseAppDialog's static handler, because it raises this
        /// fragment's own event.
        /// </summary>
        private void OnButtonClicked(bool result)
        {
            ResultEvent?.Invoke(result, _Pin.Text);
        }

        #endregion
    }
}
