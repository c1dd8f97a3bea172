/*
 * Declares a Forms routing effect that resolves to the platform effect registered as
 * "Solledor.DoubleLineEffect".
 */
using Xamarin.Forms;

namespace MidaDex.Mobile.Droid.Effects
{
    public class DoubleLineEffect : RoutingEffect
    {
        public DoubleLineEffect() :
            base("Solledor.DoubleLineEffect")
        {
        }
    }
}
