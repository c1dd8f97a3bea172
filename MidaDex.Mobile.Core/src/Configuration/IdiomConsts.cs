/*
 * Fixed lowercase strings naming a device form: tablet, smartphone or unknown.
 */
namespace MidaDex.Mobile.Core.Configuration
{
    public class IdiomConsts
    {
        public const string Tablet = "tablet";

        public const string Smartphone = "smartphone";

        public const string Unknown = "unknown";
    }
}
