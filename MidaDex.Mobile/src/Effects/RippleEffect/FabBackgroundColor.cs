namespace MidaDex.Mobile.Effects.RippleEffect
{
    /// <summary>
    /// Background of a floating button, one per spray status colour; Default when none is set.
    /// </summary>
    public enum FabBackgroundColor
    {
        Default = 0,
        Gray,
        Green,
        Blue,
        Orange
    }
}
