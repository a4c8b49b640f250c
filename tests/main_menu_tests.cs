using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the menu, on the scene that the example builds.
/// </summary>
public class main_menu_tests : IDisposable
{
    /// <summary>
    /// What run returns while the main menu shows, which happens from the second launch on, once
    /// first_time is stored.
    /// </summary>
    const string main_menu = "panels: native_panel banner_go main_menu_panel adv_panel env_obj";
    StringWriter output = new StringWriter();

    /// <summary>
    /// Static flags and the preferences file outlive a test, so they are reset before any scene is
    /// built; DeleteAll removes the file, so the next launch counts as the first.
    /// </summary>
    public main_menu_tests()
    {
        PlayerPrefs.DeleteAll();
        main_menu_1.ignore_country = false;
        GameManager1.make_weapon_selection = GameManager1.isSoundMute = false;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Assert.DoesNotContain("has no receiver", output.ToString());
    }

    /// <summary>
    /// Ten frames, from 1000 / frame_ms with frame_ms at 100.
    /// </summary>
    static string launch()
    {
        menu_scene.build();
        return menu_scene.run();
    }

    static string press(string line)
    {
        menu_scene.press(line);
        return menu_scene.run();
    }

    static bool active(string name) => menu_scene.objects[name].activeInHierarchy;

    [Fact]
    public void launch_shows_the_languages_first_then_the_main_menu_and_after_a_game_level_selection()
    {
        Assert.Equal("panels: native_panel banner_go languages_panel env_obj", launch());
        Assert.Equal(1, PlayerPrefs.GetInt("first_time"));
        Assert.Equal(1, PlayerPrefs.GetInt("levels_unlocked"));
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.Equal(main_menu, launch());
        // Set before the build, so this launch opens level selection; the launch also clears the
        // flag again.
        GameManager1.make_weapon_selection = true;
        Assert.Equal("panels: native_panel banner_go level_selection_panel env_obj", launch());
        Assert.False(GameManager1.make_weapon_selection);
    }

    [Fact]
    public void native_panel_hides_two_frames_after_launch_for_the_stored_country_unless_ignored()
    {
        PlayerPrefs.SetString("which_country", "Pakistan");
        menu_scene.build();
        // Start runs in the first frame; the panel is still active after two frames and gone after
        // the third.
        player_loop.run(2);
        Assert.True(active("native_panel"));
        player_loop.run(1);
        Assert.False(active("native_panel"));
        main_menu_1.ignore_country = true;
        launch();
        Assert.True(active("native_panel"));
    }

    [Fact]
    public void banner_shows_a_second_after_launch_and_on_play_closing_the_custom_banners_and_hide_disposes_of_it()
    {
        menu_scene.build();
        // Nine 100 ms frames reach 900 ms, short of a second; the single frame run below brings
        // the clock to 1000 ms, and the banner shows then.
        player_loop.run(9);
        Fb_custom_banner banner = menu_scene.objects["ads_obj"].GetComponent<Fb_custom_banner>();
        Assert.False(banner.is_loaded_fb_custom_banner);
        Assert.True(active("custom_banner") && active("custom_banner_timer"));
        player_loop.run(1);
        Assert.True(banner.is_loaded_fb_custom_banner);
        Assert.False(active("custom_banner") || active("custom_banner_timer"));
        menu_scene.menu.Hide_Banner();
        Assert.False(banner.is_loaded_fb_custom_banner);
        // Play shows the banner again after Hide_Banner disposed of it.
        press("play_btn_presssed");
        Assert.True(banner.is_loaded_fb_custom_banner);
    }

    [Fact]
    public void language_choice_is_stored_and_applied_and_can_be_changed_again()
    {
        launch();
        Assert.Equal(main_menu, press("language_selection_panel 3"));
        Assert.Equal(3, PlayerPrefs.GetInt("language_selected"));
        Assert.Equal(3, language_changer.language_number);
        Assert.Equal("panels: native_panel banner_go languages_panel env_obj", press("language_change"));
    }

    [Fact]
    public void play_opens_missions_then_levels_and_the_level_passes_on_as_mission_times_30_plus_level()
    {
        launch();
        launch();
        Assert.Equal("panels: native_panel banner_go mission_selection_panel env_obj", press("play_btn_presssed"));
        Assert.Equal("panels: native_panel banner_go level_selection_panel env_obj", press("mission_btn_pressed 1"));
        Assert.Equal("panels: native_panel banner_go mission_selection_panel env_obj", press("back_of_level_selection_pressed"));
        Assert.Equal(main_menu, press("back_of_mission_pressed"));
        press("play_btn_presssed");
        press("mission_btn_pressed 2");
        Assert.Equal("panels: native_panel banner_go Weapon_Selection env_obj", press("level_btn_pressed 5"));
        // Mission 2 and level 5 give 2 × 30 + 5 = 65.
        Assert.Equal(65, GameManager.level_no);
    }

    [Fact]
    public void settings_store_music_and_sound_and_the_buttons_show_their_off_sprite_while_muted()
    {
        launch();
        launch();
        Assert.Equal("panels: native_panel banner_go setting_menu_panel adv_panel env_obj", press("setting_btn_pressed"));
        // The second word names the button object that press passes as the argument.
        press("music_clicked music_btn");
        press("sound_clicked sound_btn");
        Assert.Equal("yes", PlayerPrefs.GetString("Music"));
        Assert.Equal("yes", PlayerPrefs.GetString("Audio"));
        Assert.True(GameManager1.isMusicMute && GameManager1.isSoundMute);
        Assert.Equal("music_btn off, sound_btn off", menu_scene.buttons());
        press("music_clicked music_btn");
        press("sound_clicked sound_btn");
        Assert.Equal("no", PlayerPrefs.GetString("Music"));
        Assert.Equal("no", PlayerPrefs.GetString("Audio"));
        Assert.False(GameManager1.isMusicMute || GameManager1.isSoundMute);
        Assert.Equal("music_btn on, sound_btn on", menu_scene.buttons());
        Assert.Equal(main_menu, press("back_of_setting_pressed"));
    }

    [Fact]
    public void a_muted_sound_is_read_back_at_the_next_launch_shown_off_so_the_next_press_unmutes_it()
    {
        launch();
        press("sound_clicked sound_btn");
        // The rebuilt buttons run Start again, which reads isSoundMute, so the sound button shows
        // its off sprite.
        launch();
        Assert.Equal("music_btn on, sound_btn off", menu_scene.buttons());
        press("sound_clicked sound_btn");
        Assert.False(GameManager1.isSoundMute);
        Assert.Equal("no", PlayerPrefs.GetString("Audio"));
    }

    [Fact]
    public void links_open_the_share_panel_shares_and_close_quits()
    {
        bool quit = false;
        Action on_quit = () => quit = true;
        launch();
        press("rate_us_btn_pressed");
        press("more_game_pressed");
        press("open_more_games1");
        press("share_game");
        string printed = output.ToString();
        Assert.Contains("Opening " + links.rate_us_link, printed);
        Assert.Contains("Opening " + links.more_games_link, printed);
        Assert.Contains("Opening " + links.more_games_link1, printed);
        Assert.Contains("?url=" + Uri.EscapeDataString(links.rate_us_link), printed);
        // Exit opens the share panel and does not quit; only the close press quits.
        press("exit");
        Assert.True(active("share_panel"));
        // Subscribed only around the close press, because the event is static and would otherwise
        // keep the handler for later tests.
        Application.quitting += on_quit;
        press("close_main_menu_pressed");
        Application.quitting -= on_quit;
        Assert.True(quit);
    }

    [Fact]
    public void coins_show_not_enough_the_store_buttons_open_their_store_and_remove_ads_stays_unpaid()
    {
        launch();
        launch();
        Assert.Equal("panels: native_panel banner_go main_menu_panel not_enough_panel env_obj", press("coins_add_pressed"));
        press("medi_air_add_pressed");
        Assert.True(active("store_panel"));
        press("medi_air_add_pressed_play");
        Assert.True(active("store_panel_play"));
        // The stub's purchase never succeeds, so the test checks for its log line.
        press("remove_ads");
        Assert.Contains("not paid", output.ToString());
    }

    [Fact]
    public void each_press_clicks_unless_the_sound_is_muted()
    {
        launch();
        press("setting_btn_pressed");
        Assert.Contains("camera plays its sound", output.ToString());
        press("sound_clicked sound_btn");
        // Cleared so that the check below sees only what was printed after the sound was muted.
        output.GetStringBuilder().Clear();
        press("back_of_setting_pressed");
        Assert.DoesNotContain("plays", output.ToString());
    }

    [Fact]
    public void the_store_takes_the_place_of_the_panel_it_opened_from_and_gives_it_back()
    {
        launch();
        launch();
        // The store_menu receives the main menu panel and hides it; closing the store shows that
        // panel again.
        Assert.Equal("panels: native_panel banner_go store_panel env_obj", press("medi_air_add_pressed"));
        Assert.Equal("panels: native_panel banner_go main_menu_panel env_obj", press("store_panel close_btn_pressed"));
    }

}
