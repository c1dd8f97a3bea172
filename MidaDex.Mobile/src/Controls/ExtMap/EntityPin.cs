using MidaDex.Mobile.Core.Model.Dto;
using Xamarin.Forms.Maps;

namespace MidaDex.Mobile.Controls.ExtMap
{
    /// <summary>
    /// A map pin for one entity, with the image that shows the entity's spray status.
    /// </summary>
    public class EntityPin
    {
        public EntityPin(Pin pin, ILocalizableEntity data, string pinImagePath)
        {
            Pin = pin;
            Data = data;
            PinImagePath = pinImagePath;
        }

        public Pin Pin { get; }

        public ILocalizableEntity Data { get; }

        public string PinImagePath { get; }
    }
}
