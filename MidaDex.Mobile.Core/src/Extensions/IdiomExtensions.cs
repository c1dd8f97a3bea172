/*
 * Turns the device plugin's Idiom value into one of the IdiomConsts strings: Phone becomes
 * smartphone, Tablet becomes tablet, and every other value becomes unknown.
 */
using Plugin.DeviceInfo.Abstractions;
using Idiom = Plugin.DeviceInfo.Abstractions.Idiom;

namespace MidaDex.Mobile.Core.Extensions
{
    public static class IdiomExtensions
    {
        public static string FromDeviceIdiom(this Idiom type)
        {
            switch (type)
            {
                case Idiom.Phone:
                    return Configuration.IdiomConsts.Smartphone;

                case Idiom.Tablet:
                    return Configuration.IdiomConsts.Tablet;

                default:
                    return Configuration.IdiomConsts.Unknown;
            }
        }
    }
}
