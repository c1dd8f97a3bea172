/*
 * Routes to the platform effect registered under the id "Solledor.DoubleLineEffect".
 */
using Xamarin.Forms;

namespace MidaDex.Mobile.Effects
{
    public class DoubleLineEffect : RoutingEffect
    {
        public DoubleLineEffect() : base("Solledor.DoubleLineEffect")
        {
        }

    }
}
