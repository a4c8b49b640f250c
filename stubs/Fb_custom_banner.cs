// A plain stand-in for the ad and billing service, the component on the object tagged ads_obj: it
// shows no real ad, and the remove-ads purchase always answers unpaid.
using UnityEngine;

public class Fb_custom_banner : MonoBehaviour
{
    public bool is_loaded_fb_custom_banner;

    void show_fb_custom_banner()
    {
        is_loaded_fb_custom_banner = true;
        Debug.Log("The ad banner shows");
    }

    void dispose_custom_banner()
    {
        is_loaded_fb_custom_banner = false;
        Debug.Log("The ad banner is disposed of");
    }

    void buy_remove_ads()
    {
        Debug.Log("Remove ads: the purchase was not paid; the ads stay");
    }
}
