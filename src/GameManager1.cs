using UnityEngine;

/// <summary>
/// Flags shared between the menu and the game: the return to level selection and the mute states,
/// which start from the stored settings.
/// </summary>
public class GameManager1
{
    public static bool make_weapon_selection;
    public static bool isMusicMute = PlayerPrefs.GetString("Music") == "yes";
    public static bool isSoundMute = PlayerPrefs.GetString("Audio") == "yes";
}
