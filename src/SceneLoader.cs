/// <summary>
/// The screen codes of the two games, as Menus.scorePanelToShow holds them while a game is shown.
/// </summary>
public class SceneLoader
{
	public const int STINGRAYS = 10;
	public const int GAME_SOLITAIRE = 11;
}
