using MidaDex.Mobile.Core.Model.Enums;

namespace MidaDex.Mobile.Core.Model
{
    /// <summary>
    /// An AdMob ad, named by its ad unit id.
    /// </summary>
    public class AdMobData : IAdData
    {
        public AdMobData(string unitId)
        {
            UnitId = unitId;
        }

        public string UnitId { get; }

        public AdType AdType => AdType.AdMob;
    }
}
