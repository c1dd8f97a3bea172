/*
 * Maps weather to a spray recommendation. A failed condition flag gives DoNotSpray before the
 * score is checked. Otherwise CountedStatus 0–3 gives DoNotSpray, 4–7 CanSpray and 8–9 Spray. Null
 * weather, a null status or any other value gives Undefined.
 */
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Abstractions;

namespace MidaDex.Mobile.Core.Services
{
    public class SprayStatusHelperService : ISprayStatusHelperService
    {
        public SprayStatus GetSprayStatus(Weather weather)
        {
            // Because this check comes first, a failed condition overrides even a score of 9.
            if (weather?.ConditionNotMeet == true) return SprayStatus.DoNotSpray;
            switch (weather?.CountedStatus)
            {
                    case null: return SprayStatus.Undefined;
                case 0:
                case 1:
                case 2:
                case 3:
                    return SprayStatus.DoNotSpray;

                case 4:
                case 5:
                case 6:
                case 7:
                    return SprayStatus.CanSpray;

                case 8:
                case 9:
                    return SprayStatus.Spray;
                default:
                    return SprayStatus.Undefined;
            }
        }
    }
}
