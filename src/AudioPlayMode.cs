/// <summary>
/// Ways audio can start: instantly, or with a fade in and out.
/// </summary>
public enum AudioPlayMode
{
	Instant,
	FadeInOut
}
