/*
 * Gives a floating action button's native control a colored background drawable chosen from the
 * FabBackgroundColor that FabButtonEffect attaches to the Forms element. The color is applied once
 * when the effect attaches, and again whenever the element reports a change to "EffectColor".
 * Detaching does nothing, so the last background set stays on the control.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using MidaDex.Mobile.Effects.RippleEffect;
using System.ComponentModel;

[assembly: ResolutionGroupName("Solledor")]
[assembly: ExportEffect(typeof(MidaDex.Mobile.Droid.Effects.FabButtonAndroidEffect), "FabButtonEffect")]

namespace MidaDex.Mobile.Droid.Effects
{
    public class FabButtonAndroidEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            AdjustColor();
        }

        protected override void OnDetached()
        {
        }

        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);

            // Only an exact "EffectColor" name triggers AdjustColor; changes to any other element
            // property leave the background as it is.
            if (args.PropertyName == "EffectColor")
            {
                AdjustColor();
            }
        }

        private void AdjustColor()
        {
            // With no native control nothing is set, and a later "EffectColor" change will try
            // again.
            if (Control != null)
            {
                FabBackgroundColor fabBackgroundColor = FabButtonEffect.GetEffectColor(Element);

                // Orange, Default and any unknown value all share the default background.
                switch (fabBackgroundColor)
                {
                    case FabBackgroundColor.Gray:
                        Control.SetBackgroundResource(Resource.Drawable.fab_background_gray);
                        break;
                    case FabBackgroundColor.Blue:
                        Control.SetBackgroundResource(Resource.Drawable.fab_background_blue);
                        break;
                    case FabBackgroundColor.Green:
                        Control.SetBackgroundResource(Resource.Drawable.fab_background_green);
                        break;
                    case FabBackgroundColor.Orange:
                    case FabBackgroundColor.Default:
                    default:
                        Control.SetBackgroundResource(Resource.Drawable.fab_background_default);
                        break;
                }
            }
        }
    }
}
