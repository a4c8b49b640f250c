using System;
using UnityEngine;

/// <summary>
/// Shares the game's store link.
/// </summary>
public class Share : MonoBehaviour
{
    public void share_game()
    {
        Application.OpenURL("https://share.example.com/?url=" + Uri.EscapeDataString(links.rate_us_link));
    }
}
