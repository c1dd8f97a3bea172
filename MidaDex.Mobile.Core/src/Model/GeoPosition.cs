namespace MidaDex.Mobile.Core.Model
{
    /// <summary>
    /// A point on the map in degrees.
    /// </summary>
    public class GeoPosition
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
