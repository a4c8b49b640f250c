using UnityEngine;

/// <summary>
/// The main camera's click sound, played on each button press unless the sound is muted.
/// </summary>
public class click_sound : MonoBehaviour
{
    void Click()
    {
        if (!GameManager1.isSoundMute)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
