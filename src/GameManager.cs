/// <summary>
/// Carries the level chosen in the level select to the level scene.
/// </summary>
public class GameManager
{
	public static GameManager Instance = new GameManager ();

	public int CurrentLevel;
}
