/// <summary>
/// The addresses the menu opens: the game's store page and its maker's other games (placeholders).
/// </summary>
public class links
{
    public static string rate_us_link = "https://store.example.com/apps/main_menu_game";
    public static string more_games_link = "https://store.example.com/developer/games";
    public static string more_games_link1 = "https://store.example.com/developer/more_games";
}
