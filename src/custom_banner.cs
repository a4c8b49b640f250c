using UnityEngine;

/// <summary>
/// A custom banner, closed once the ad banner has loaded.
/// </summary>
public class custom_banner : MonoBehaviour
{
    void close_btn_banner()
    {
        gameObject.SetActive(false);
    }
}
