/// <summary>
/// Receives the level that the menu chose for the game.
/// </summary>
public class GameManager
{
    public static int level_no;
}
