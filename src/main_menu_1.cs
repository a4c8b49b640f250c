/*
 * Runs the main menu scene. On start it shows the language picker on the first run and the main
 * menu on later runs, loads the mute flags and the unlocked level count from PlayerPrefs, and sets
 * up banner ads through an object tagged "ads_obj". Button handlers switch between panels with
 * SetActive and send "Click" to the main camera. Player choices are written into static fields on
 * GameManager, GameManager1 and language_changer. The two store handlers pass each open panel to a
 * tagged store object as the panel to go back to.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class main_menu_1 : MonoBehaviour
{

    public GameObject native_panel;
    /// <summary>
    /// Static, so it keeps its value when the scene reloads; level_btn_pressed uses it to offset
    /// level numbers by 30 per mission.
    /// </summary>
    public static int mission_no = 0;
    /// <summary>
    /// Loaded in Start, which first writes 1 to PlayerPrefs when the key is absent.
    /// </summary>
    private int levels_unlocked = 1;
    /// <summary>
    /// When true, check_for_native leaves native_panel visible whatever country is stored.
    /// </summary>
    public static bool ignore_country = false;

    /// <summary>
    /// True when PlayerPrefs "Music" holds "yes"; music_clicked flips it and saves the new value.
    /// </summary>
    private bool isMusicMute;
    private bool isSoundMute;

    public GameObject banner_go;

    public GameObject level_selection_panel, setting_menu_panel, main_menu_panel, mission_selection_panel, Weapon_Selection, rate_us_panel, adv_panel, languages_panel,share_panel;
    public GameObject not_enough_panel, store_panel, store_panel_play;
    private int level_no;
    private GameObject ads_obj;
    /// <summary>
    /// Set only during the Start call that creates the "first_time" key, so that run shows the
    /// language panel without adv_panel.
    /// </summary>
    private bool first_time = false;
    public GameObject env_obj;

    void Awake()
    {
    }


    // Use this for initialization
    void Start()
    {
        // The key is written at once, so from the next launch onward the language picker is
        // skipped and the main menu opens directly.
        if (!PlayerPrefs.HasKey("first_time"))
        {
            PlayerPrefs.SetInt("first_time", 1);
            languages_panel.SetActive(true);
            first_time = true;
        }
        else
        {
            main_menu_panel.SetActive(true);
        }


        // Only the exact value "yes" mutes; any other stored value, or no key at all, leaves music
        // on.
        if (PlayerPrefs.GetString("Music") == "yes")
        {
            isMusicMute = true;
        }
        else
        {
            isMusicMute = false;
        }

        if (PlayerPrefs.GetString("Audio") == "yes")
        {
            isSoundMute = true;

        }
        else
        {
            isSoundMute = false;
        }

        // Makes sure at least level 1 counts as unlocked before the value is read back.
        if (!PlayerPrefs.HasKey("levels_unlocked"))
        {

            PlayerPrefs.SetInt("levels_unlocked", 1);
        }

        levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");




        // When GameManager1 asks for it, the menu opens straight on level selection. The flag is
        // cleared so a later load shows the main menu again. adv_panel appears only when neither
        // this case nor the first run applies.
        if (GameManager1.make_weapon_selection)
        {
            GameManager1.make_weapon_selection = false;
            main_menu_panel.SetActive(false);
            level_selection_panel.SetActive(true);
        }
        else if (!first_time)
        {
            adv_panel.SetActive(true);
        }




        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        if (env_obj != null)
        {
            env_obj.SetActive(true);
        }
        else
        {
            Debug.Log("main_menu env_obj is missing");
        }





        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }








        // Keeps the screen from dimming and locks it to landscape while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.LandscapeLeft;






        banner_go.SetActive(true);
        // DontRequireReceiver lets the message go out without an error when nothing on banner_go
        // handles "screen_change".
        banner_go.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);

        // Show_Banner runs one second after Start instead of immediately.
        Invoke("Show_Banner", 1);

        StartCoroutine("check_for_native");


        // Once the Fb_custom_banner component reports a loaded banner, any objects tagged
        // "custom_banner" or "custom_banner_timer" are sent "close_btn_banner". Show_Banner does
        // the same check.
        if (ads_obj != null && ads_obj.GetComponent<Fb_custom_banner>().is_loaded_fb_custom_banner)
        {
            if (GameObject.FindGameObjectWithTag("custom_banner") != null)
            {
                GameObject.FindGameObjectWithTag("custom_banner").SendMessage("close_btn_banner");
            }

            if (GameObject.FindGameObjectWithTag("custom_banner_timer") != null)
            {
                GameObject.FindGameObjectWithTag("custom_banner_timer").SendMessage("close_btn_banner");
            }


        }





    }




    /// <summary>
    /// Waits two frames, then hides native_panel when the stored country is "Pakistan" and
    /// ignore_country is false.
    /// </summary>
    IEnumerator check_for_native()
    {
        yield return null;
        yield return null;


        if (PlayerPrefs.GetString("which_country") == "Pakistan" && !ignore_country)
        {
            native_panel.SetActive(false);
        }



    }

    /// <summary>
    /// Requests the banner, moves from the main menu to mission selection, and hides adv_panel.
    /// </summary>
    public void play_btn_presssed()
    {
        Show_Banner();
        banner_go.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        banner_go.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);

        main_menu_panel.SetActive(false);
        adv_panel.SetActive(false);

        mission_selection_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }

    /// <summary>
    /// Unlike play, this keeps adv_panel visible beside the settings panel.
    /// </summary>
    public void setting_btn_pressed()
    {
        banner_go.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);

        main_menu_panel.SetActive(false);
        adv_panel.SetActive(true);

        setting_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }
    /// <summary>
    /// Opens the share panel rather than quitting; close_main_menu_pressed is what quits.
    /// </summary>
    public void exit()
    {
        
        share_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }

    public void rate_us_btn_pressed()
    {
        Application.OpenURL(links.rate_us_link);
        Camera.main.SendMessage("Click");
    }

    public void more_game_pressed()
    {
        Application.OpenURL(links.more_games_link);
        Camera.main.SendMessage("Click");
    }

    /// <summary>
    /// Stores the chosen mission so the next level button press can offset its number.
    /// </summary>
    public void mission_btn_pressed(int mission_no1)
    {
        banner_go.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);

        mission_no = mission_no1;
        mission_selection_panel.SetActive(false);
        level_selection_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }

    public void back_of_mission_pressed()
    {
        banner_go.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);

        main_menu_panel.SetActive(true);
        adv_panel.SetActive(true);

        mission_selection_panel.SetActive(false);
        Camera.main.SendMessage("Click");
    }





    /// <summary>
    /// Turns a per-mission button number into a global level number. For example, mission_no 2 and
    /// button 5 give 5 + 2 * 30 = 65, which goes into GameManager.level_no. With mission 0 the
    /// button number is passed through unchanged.
    /// </summary>
    public void level_btn_pressed(int level_no_pressed)
    {
        banner_go.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);

        level_no = level_no_pressed;
        level_no += mission_no * 30;


        GameManager.level_no = level_no;


        level_selection_panel.SetActive(false);
        Weapon_Selection.SetActive(true);
        Camera.main.SendMessage("Click");
    }


    public void back_of_level_selection_pressed()
    {
        banner_go.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        level_selection_panel.SetActive(false);
        mission_selection_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }


    /// <summary>
    /// Each click flips the music state. It saves "yes" or "no", copies the flag to GameManager1,
    /// and then has the button swap its sprite to match.
    /// </summary>
    public void music_clicked(GameObject button_clicked)
    {
        if (!isMusicMute)
        {
            Camera.main.SendMessage("Click");
            isMusicMute = true;
            PlayerPrefs.SetString("Music", "yes");
            GameManager1.isMusicMute = true;
        }
        else
        {
            Camera.main.SendMessage("Click");
            isMusicMute = false;
            PlayerPrefs.SetString("Music", "no");
            GameManager1.isMusicMute = false;
        }

        button_clicked.SendMessage("sprite_swap");
    }




    /// <summary>
    /// Works like music_clicked but uses the "Audio" key and GameManager1.isSoundMute, and sends
    /// "sprite_swap2" to the button.
    /// </summary>
    public void sound_clicked(GameObject sound_btnClicked)
    {
        if (!isSoundMute)
        {
            Camera.main.SendMessage("Click");
            isSoundMute = true;
            PlayerPrefs.SetString("Audio", "yes");
            GameManager1.isSoundMute = true;
        }
        else
        {
            Camera.main.SendMessage("Click");
            isSoundMute = false;
            PlayerPrefs.SetString("Audio", "no");
            GameManager1.isSoundMute = false;
        }

        sound_btnClicked.SendMessage("sprite_swap2");
    }


    public void back_of_setting_pressed()
    {
        setting_menu_panel.SetActive(false);
        main_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }



    /// <summary>
    /// Replaces adv_panel with the not-enough panel; the main menu panel is left as it is.
    /// </summary>
    public void coins_add_pressed()
    {
        adv_panel.SetActive(false);
        not_enough_panel.SetActive(true);
    }




    public void show_ads()
    {

    }

    public void open_more_games1()
    {
        Application.OpenURL(links.more_games_link1);
    }

    /// <summary>
    /// Saves the chosen language id, applies it to language_changer right away, and returns to the
    /// main menu. Start calls no handler itself, so on the first run this is how the player leaves
    /// the language picker.
    /// </summary>
    public void language_selection_panel(int lang_id)
    {
        PlayerPrefs.SetInt("language_selected", lang_id);
        language_changer.language_number = lang_id;
        languages_panel.SetActive(false);
        main_menu_panel.SetActive(true);
        adv_panel.SetActive(true);
    }

    /// <summary>
    /// Reopens the language picker and hides the main menu and adv_panel.
    /// </summary>
    public void language_change()
    {
        languages_panel.SetActive(true);
        main_menu_panel.SetActive(false);
        adv_panel.SetActive(false);

    }











    /// <summary>
    /// Hands sharing to whichever Share component is in the scene.
    /// </summary>
    public void share_game()
    {
        Share sr = FindObjectOfType(typeof(Share)) as Share;
        sr.share_game();
    }






    /// <summary>
    /// Application.Quit has no effect in the Unity editor; it only closes a built player.
    /// </summary>
    public void close_main_menu_pressed()
    {
        Application.Quit();

    }


    public void privacy_btn()
    {



    }

    public void fb_btn()
    {




    }

    /// <summary>
    /// Looks up ads_obj again in case it did not exist when Start ran. The purchase message is sent
    /// only if the object is found.
    /// </summary>
    public void remove_ads()
    {
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }


        if (ads_obj != null)
        {
            ads_obj.SendMessage("buy_remove_ads");
        }
    }

    /// <summary>
    /// Hides adv_panel and opens store_panel. The store object is told about every one of the five
    /// menu panels that is still active, checked in the order below.
    /// </summary>
    public void medi_air_add_pressed()
    {



        adv_panel.SetActive(false);

        store_panel.SetActive(true);


        if (main_menu_panel.activeInHierarchy)
        {

            // store_panel is activated first. FindGameObjectWithTag returns only active objects,
            // so the object tagged "store" has to be active by the time this runs.
            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", main_menu_panel);
        }



        if (setting_menu_panel.activeInHierarchy)
        {

            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", setting_menu_panel);
        }



        if (Weapon_Selection.activeInHierarchy)
        {

            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", Weapon_Selection);
        }




        if (mission_selection_panel.activeInHierarchy)
        {

            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", mission_selection_panel);
        }




        if (level_selection_panel.activeInHierarchy)
        {

            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", level_selection_panel);
        }










    }
    /// <summary>
    /// Does the same as medi_air_add_pressed, but opens store_panel_play instead of store_panel.
    /// </summary>
    public void medi_air_add_pressed_play()
    {



        adv_panel.SetActive(false);

        store_panel_play.SetActive(true);


        if (main_menu_panel.activeInHierarchy)
        {

            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", main_menu_panel);
        }



        if (setting_menu_panel.activeInHierarchy)
        {

            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", setting_menu_panel);
        }



        if (Weapon_Selection.activeInHierarchy)
        {

            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", Weapon_Selection);
        }




        if (mission_selection_panel.activeInHierarchy)
        {

            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", mission_selection_panel);
        }




        if (level_selection_panel.activeInHierarchy)
        {

            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", level_selection_panel);
        }







    }




    /// <summary>
    /// Asks for the custom banner only when read_date.dev_release is true. It then closes the
    /// tagged custom banner objects once the banner has loaded, the same way Start does.
    /// </summary>
    public void Show_Banner()
    {
        if (ads_obj != null && read_date.dev_release)
        {
            ads_obj.SendMessage("show_fb_custom_banner");
        }



        if (ads_obj != null && ads_obj.GetComponent<Fb_custom_banner>().is_loaded_fb_custom_banner)
        {
            if (GameObject.FindGameObjectWithTag("custom_banner") != null)
            {
                GameObject.FindGameObjectWithTag("custom_banner").SendMessage("close_btn_banner");
            }

            if (GameObject.FindGameObjectWithTag("custom_banner_timer") != null)
            {
                GameObject.FindGameObjectWithTag("custom_banner_timer").SendMessage("close_btn_banner");
            }


        }




    }



    /// <summary>
    /// Asks the ads object to dispose of the custom banner, and does nothing if no ads object was
    /// found.
    /// </summary>
    public void Hide_Banner()
    {


        if (ads_obj != null)
        {
            ads_obj.SendMessage("dispose_custom_banner");
        }







    }





}
