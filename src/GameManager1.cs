/// <summary>
/// Flags shared between the menu and the game: the return to level selection and the mute states.
/// </summary>
public class GameManager1
{
    public static bool make_weapon_selection;
    public static bool isMusicMute;
    public static bool isSoundMute;
}
