namespace MidaDex.Mobile.Core.Model.Dto
{
    /// <summary>
    /// The pair of temperatures shown together for one forecast slot.
    /// </summary>
    public class DisplayTemperature
    {
        public decimal? TemperatureMin { get; set; }

        public decimal? TemperatureMax { get; set; }
    }
}
