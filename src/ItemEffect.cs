/// <summary>
/// Effect modes an item can use, with None as the option for no effect.
/// </summary>
public enum ItemEffect
{
    Pulsing, Fade, None
}
