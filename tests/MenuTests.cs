/*
 * Drives the start, characters and touch-test scenes through Play and Run. It checks the music and
 * sound toggles, the shop panel, buying, selecting, the scene buttons, the colour sliders and
 * touch handling. The asserts read the printed output, saved prefs and scene objects, and the
 * "show" command prints the UI state that the panel asserts match line by line.
 */
using UnityEngine;
using Xunit;

// The start (0), characters (1) and touch-test (3) scenes, and the buttons between them.
public class MenuTests : Session
{
    [Fact]
    public void Toggles_start_from_the_inverted_saved_settings_and_save_each_change_which_menu_music_and_clicks_follow()
    {
        // A saved 1 starts the music toggle off with no menu music. Toggling plays the music and
        // saves 0, and toggling again stops it and saves 1. Sound works the same way: a saved 1
        // silences clicks until it is toggled back.
        PlayerPrefs.SetInt("MusicOn", 1);
        string printed = Play(0, "show");
        Assert.Contains("MusicToggle: off", printed);
        Assert.Contains("SoundToggle: on", printed);
        Assert.DoesNotContain("speaker: Dance", printed);
        Assert.Contains("speaker: Dance", Run("toggle music"));
        Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
        Assert.Contains("speaker: stopped", Run("toggle music"));
        Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
        Run("toggle sound");
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
        Assert.DoesNotContain("speaker: Click", Run("click Characters", "click Back"));
        Run("toggle sound");
        Assert.Contains("speaker: Click", Run("click Characters"));
    }

    [Fact]
    public void The_shop_panel_shows_the_viewed_character_with_its_lock_and_price()
    {
        string printed = Play(1, "view XBot", "show");
        // A locked character lists its name, Lock, the Cost with a price of 220, Buy and Back.
        Assert.Contains("Name: XBot\nLock\nCost\n  CostText: : 220\nBuy\nBack\n", printed);
    }

    [Fact]
    public void Buying_spends_enough_saved_coins_and_too_few_buy_nothing()
    {
        PlayerPrefs.SetInt("CoinsTrack", 300);
        string printed = Play(1, "view XBot", "click Buy", "show");
        // 300 minus XBot's 220 leaves 80. Buying marks XBot as bought and swaps the lock for
        // Select.
        Assert.Equal(80, PlayerPrefs.GetInt("CoinsTrack"));
        Assert.Equal(1, PlayerPrefs.GetInt("XBotBought"));
        Assert.Contains("Name: XBot\nSelect\nBack\n", printed);

        printed = Run("view YBot", "click Buy", "show");
        // YBot costs 300, so 80 coins are too few. Nothing is spent, nothing is marked bought, and
        // the panel stays locked.
        Assert.Equal(80, PlayerPrefs.GetInt("CoinsTrack"));
        Assert.Equal(0, PlayerPrefs.GetInt("YBotBought"));
        Assert.Contains("Name: YBot\nLock\nCost\n  CostText: : 300\nBuy\nBack\n", printed);
    }

    [Fact]
    public void Selecting_an_owned_character_saves_it_and_the_next_game_plays_it()
    {
        // Marking VanGuard as owned shows Select in place of Buy. After selecting, the panel keeps
        // only Back.
        PlayerPrefs.SetInt("VanGuardBought", 1);
        string printed = Play(1, "view VanGuard", "click Select", "show", "click Back", "click Play");
        Assert.Equal("VanGuard", PlayerPrefs.GetString("SelectedPlayer"));
        Assert.Contains("Name: VanGuard\nBack\n", printed);
        Assert.Equal("VanGuard", Runner.gameObject.name);
    }

    [Fact]
    public void Scene_buttons_load_their_scenes_and_a_run_after_exit_starts_alive()
    {
        PlayerPrefs.SetString("SelectedPlayer", "Spike");
        Play(0, "click Characters");
        Assert.NotNull(GameObject.Find("Shop"));
        Run("click Back", "click Play");
        UntilDeath();
        Run("click Exit");
        // Finding Floor confirms that Exit returned to the start scene.
        Assert.NotNull(GameObject.Find("Floor"));
        Run("click Play", "wait 1");
        Assert.False(TrackManager.playerDeath);
        // The new run must be alive and have moved the track more than 5 units in one second.
        Assert.True(GameObject.Find("Track").transform.position.z < -5);
    }

    [Fact]
    public void Sliders_set_one_channel_and_a_click_picks_a_random_opaque_colour()
    {
        Play(0, "slide Light red 0.2", "slide Floor green 0.3");
        // Each slider sets only its own channel. The light's other channels stay at 1 and the
        // floor's stay at 0.5.
        Assert.Equal(new Color(0.2f, 1, 1), GameObject.Find("Light").GetComponent<Light>().color);
        var floor = GameObject.Find("Floor").GetComponent<Renderer>();
        Assert.Equal(new Color(0.5f, 0.3f, 0.5f), floor.sharedMaterial.color);
        Run("click Floor");
        Assert.NotEqual(new Color(0.5f, 0.3f, 0.5f), floor.sharedMaterial.color);
        // A click gives a different colour, always fully opaque.
        Assert.Equal(1, floor.sharedMaterial.color.a);
    }

    [Fact]
    public void A_moving_touch_places_the_object_and_a_second_finger_shrinks_it_until_lifted()
    {
        // One moving touch places the cube at (-0.5, 1, 0) and prints that position. A second
        // finger beginning shrinks its x scale to 0.75, and lifting that finger restores a scale
        // of 1.
        string printed = Play(3, "touch 810 Moved", "show", "touch 810 Moved 300 Began");
        Assert.Contains("label: x = -0.50, y = 1.00", printed);
        var cube = GameObject.Find("Cube").transform;
        Assert.Equal(new Vector3(-0.5f, 1, 0), cube.position);
        Assert.Equal(new Vector3(0.75f, 1, 1), cube.localScale);
        Run("touch 810 Stationary 300 Ended");
        Assert.Equal(Vector3.one, cube.localScale);
    }
}
