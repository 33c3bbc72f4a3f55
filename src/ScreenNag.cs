/// <summary>
/// The nag screen is its own level, not part of this code; the quit check tells it which scene it
/// was loaded from.
/// </summary>
public class ScreenNag
{
	public static string LoadedFrom = string.Empty;
}
