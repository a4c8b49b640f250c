using UnityEngine;

/// <summary>
/// The store panel: it takes the place of the panel it was opened from and gives it back on close.
/// </summary>
public class store_menu : MonoBehaviour
{
    GameObject prev_panel;

    void prev_panel_rec(GameObject panel)
    {
        prev_panel = panel;
        panel.SetActive(false);
    }

    public void close_btn_pressed()
    {
        gameObject.SetActive(false);
        prev_panel.SetActive(true);
    }
}
