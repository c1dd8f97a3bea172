/*
 * Routes to the platform effect registered as "Solledor.FabButtonEffect". It also defines an
 * attached EffectColor property of type FabBackgroundColor, which defaults to
 * FabBackgroundColor.Default.
 */
using Xamarin.Forms;

namespace MidaDex.Mobile.Effects.RippleEffect
{
    public class FabButtonEffect : RoutingEffect
    {
        public static readonly BindableProperty EffectColorProperty =
         BindableProperty.CreateAttached("EffectColor",
                                            typeof(FabBackgroundColor),
                                            typeof(FabButtonEffect),
                                            FabBackgroundColor.Default,
                                            BindingMode.OneWay);

        public FabButtonEffect() : base("Solledor.FabButtonEffect")
        {
        }

        /// <summary>
        /// The static GetEffectColor and SetEffectColor pair lets XAML set
        /// FabButtonEffect.EffectColor as an attached property on any view.
        /// </summary>
        public static FabBackgroundColor GetEffectColor(BindableObject view)
        {
           return (FabBackgroundColor)view.GetValue(EffectColorProperty);
        }

        public static void SetEffectColor(BindableObject view, FabBackgroundColor value)
        {
            view.SetValue(EffectColorProperty, value);
        }
    }
}
