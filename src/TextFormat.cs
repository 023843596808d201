/// <summary>
/// Number display styles: plain, or with commas.
/// </summary>
public enum TextFormat
{
    Default,
    Commas
}
