using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The music or sound button: it shows its off sprite while muted, else its on sprite.
/// </summary>
public class mute_button : MonoBehaviour
{
    public Sprite on_sprite, off_sprite;
    public bool sound_button;

    void Start()
    {
        if (sound_button)
        {
            sprite_swap2();
        }
        else
        {
            sprite_swap();
        }
    }

    void sprite_swap()
    {
        GetComponent<Image>().sprite = GameManager1.isMusicMute ? off_sprite : on_sprite;
    }

    void sprite_swap2()
    {
        GetComponent<Image>().sprite = GameManager1.isSoundMute ? off_sprite : on_sprite;
    }
}
