/*
 * Enumerates five tutorial items; their underlying values run 0 to 4 in declaration order.
 */
namespace MidaDex.Mobile.Core.ViewModels.Tutorial
{
    public enum TutorialItemType
    {
        AddField,
        CheckWeather,
        Calculator,
        Push,
        CalculationPoints
    }
}
