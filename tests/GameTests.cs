/*
 * Drives the game scene through Session's Play and Run helpers, then checks track motion, steering
 * limits, wall segments, soft-wall scoring, death and game over, coins, camera and music against
 * scene objects, saved prefs and printed output. Each test starts the scene with Play and then
 * advances time with Run, UntilDeath or SteerTo. Scene state carries over between these calls
 * within a test, so later asserts depend on the time already played. Private fields are read by
 * reflection where no public value shows them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game scene (build index 2), started as `dotnet run -- 2` with the saved SelectedPlayer.
public class GameTests : Session
{
    /// <summary>
    /// xUnit builds a new instance for every test, and Session's constructor has already pointed
    /// PlayerPrefs at a fresh file, so each test starts with this character saved unless it sets
    /// another.
    /// </summary>
    public GameTests() => PlayerPrefs.SetString("SelectedPlayer", "Spike");

    [Fact]
    public void Track_moves_speeds_up_to_about_42_scores_distance_and_recycles_segments()
    {
        Play(2);
        // With the runner inactive, the track's movement is measured without steering or
        // collisions from it.
        Runner.gameObject.SetActive(false);
        Run("wait 14");
        var track = GameObject.Find("Track").transform;
        float z = track.position.z;
        Run("wait 1");
        // The distance covered in the fifteenth second is the speed reached after fourteen
        // seconds, so it must come out near 42.
        Assert.InRange(z - track.position.z, 41.5f, 43.5f);
        // The score text, read past its first seven characters, must trail the distance travelled
        // (minus z) by 0 to 2.
        Assert.InRange(-track.position.z - int.Parse(Text("Score").Substring(7)), 0, 2);
        var segments = track.children.Select(s => s.localPosition.z).ToList();
        Assert.Equal(4, segments.Count);
        Assert.True(segments[0] > 0);
        // The (s, i) overload gives each item's index in the skipped sequence, so segments[i] is
        // the one before it. For example, a first segment at 12 needs the others at 72, 132 and
        // 192.
        Assert.All(segments.Skip(1), (s, i) => Assert.Equal(segments[i] + 60, s));
    }

    [Fact]
    public void Holding_a_button_steers_and_the_bound_stops_the_runner()
    {
        // Half a second of right steering lands between 5 and 13.5. A longer hold must stop at the
        // bound, between 13.5 and 14, without ending the run.
        Play(2, "hold right 0.5");
        float x = Runner.position.x;
        Assert.InRange(x, 5, 13.5f);
        Run("hold left 0.2");
        Assert.True(Runner.position.x < x);
        Run("hold right 1");
        Assert.InRange(Runner.position.x, 13.5f, 14f);
        Assert.False(TrackManager.playerDeath);
    }

    [Fact]
    public void Each_wall_segment_has_five_walls_one_soft_in_the_track_colour_and_places_coins_and_obstacles()
    {
        Play(2);
        var track = GameObject.Find("Track").transform;
        // Only FiveWalls segments are checked, and other segment kinds on the track are skipped.
        foreach (var segment in track.children.Where(s => s.gameObject.name == "FiveWalls(Clone)")) {
            var walls = segment.children.Where(c => c.gameObject.name == "Wall(Clone)").ToList();
            Assert.Equal(new float[] { -12, -6, 0, 6, 12 }, walls.Select(w => w.position.x));
            Color colour = segment.GetComponent<Renderer>().sharedMaterial.color;
            // Exactly one wall is tagged SoftWall. It shares the segment's colour, and the other
            // four must differ from it.
            var soft = Assert.Single(walls, w => w.gameObject.tag == "SoftWall");
            Assert.Equal(colour, soft.GetComponent<Renderer>().sharedMaterial.color);
            Assert.All(walls.Where(w => w != soft), w => Assert.NotEqual(colour, w.GetComponent<Renderer>().sharedMaterial.color));
            // Coins lie between 10 and 25 units behind the segment's own z.
            Assert.All(segment.children.Where(c => c.gameObject.tag == "Coin"), c => Assert.InRange(c.position.z, segment.position.z - 25, segment.position.z - 10));
            Assert.True(segment.children.Count(c => c.gameObject.name == "Obstacle(Clone)") >= 2);
        }
        Assert.Contains(Engine.objects, o => o.tag == "Coin");
        var obstacles = GameObject.Find("ObstacleTrack(Clone)");
        Assert.Equal(new Color(0, 0.6f, 1), obstacles.GetComponent<Renderer>().sharedMaterial.color);
        Assert.True(obstacles.transform.children[0].children.Count >= 2);

        // Each segment draws its coin count once, so two coins come as often as none or one.
        var fiveWalls = ((List<GameObject>)typeof(TrackManager).GetField("trackPrefabPack", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(track.GetComponent<TrackManager>()))[0];
        // The private prefab list is read by reflection, and its first entry is cloned 600 times
        // at y -100, away from the track. A third of 600 is 200, and 170 to 230 leaves room for
        // chance under the fixed seed.
        var many = Enumerable.Range(0, 600).Select(i => Object.Instantiate(fiveWalls, new Vector3(0, -100, 0), Quaternion.identity)).ToList();
        // One short frame lets the copies run their setup, so their coins exist before they are
        // counted.
        Run("wait 0.02");
        Assert.InRange(many.Count(s => s.transform.children.Count(c => c.gameObject.tag == "Coin") == 2), 170, 230);
    }

    [Fact]
    public void Passing_the_soft_wall_hides_it_bursts_its_colour_for_4_seconds_and_scores_on_exit()
    {
        Play(2);
        // The soft wall is taken from the segment at local z 60, and obstacles are disabled so the
        // runner meets only that wall.
        var soft = Engine.objects.First(o => o.tag == "SoftWall" && o.transform.parent.localPosition.z == 60);
        foreach (var obstacle in Engine.objects.Where(o => o.name == "Obstacle(Clone)")) obstacle.SetActive(false);
        SteerTo(soft.transform.position.x);
        Run("wait 4.3");
        Assert.False(soft.GetComponent<MeshRenderer>().enabled);
        var effect = GameObject.Find("WallEffect(Clone)");
        Assert.Equal(soft.GetComponent<Renderer>().sharedMaterial.color, effect.GetComponent<ParticleSystemRenderer>().sharedMaterial.color);
        // The private score field is read by reflection, and one wall passed must count 1.
        Assert.Equal(1, typeof(Player).GetField("score", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Runner.GetComponent<Player>()));
        Run("wait 4");
        // Four more seconds after the burst, the effect object must be gone from the engine's
        // object list.
        Assert.DoesNotContain(effect, Engine.objects);
    }

    [Fact]
    public void Death_stops_the_run_shows_game_over_3_seconds_later_saves_scores_plays_the_death_sound_and_one_ad()
    {
        Play(2);
        UntilDeath();
        string printed = Run("wait 2.9");
        Assert.Contains("speaker: Death", printed);
        // Within 2.9 seconds the death sound has played and one of the animator flags Death0 to
        // Death2 is set, but GameOver is not yet shown.
        Assert.Contains(Enumerable.Range(0, 3), i => Runner.GetComponent<Animator>().GetBool("Death" + i));
        Assert.Null(GameObject.Find("GameOver"));
        float score = GameObject.Find("Track").transform.position.z;
        // Running past the 3-second mark shows the game over screen with exactly one video ad. The
        // track has stopped, and both scores are saved as minus z truncated.
        printed = Run("wait 0.2", "wait 5");
        Assert.NotNull(GameObject.Find("HighScore"));
        Assert.Single(printed.Split('\n'), l => l == "ad: video");
        Assert.Equal(GameObject.Find("Track").transform.position.z, score);
        Assert.Equal((int)-score, PlayerPrefs.GetFloat("CurrentScore"));
        Assert.Equal((int)-score, PlayerPrefs.GetFloat("HighScore"));

        // A high score no run can reach, with sound toggled off, checks that a lower score leaves
        // it alone and that no death sound plays.
        PlayerPrefs.SetFloat("HighScore", 100000);
        Run("click Exit", "click Play", "toggle sound");
        UntilDeath();
        printed = Run("wait 3.1");
        Assert.DoesNotContain("speaker: Death", printed);
        Assert.Null(GameObject.Find("HighScore"));
        Assert.Equal(100000, PlayerPrefs.GetFloat("HighScore"));
        Assert.True(PlayerPrefs.GetFloat("CurrentScore") < 100000);
    }

    [Fact]
    public void Touching_the_border_dissolves_the_runner()
    {
        // The wait and the right steer are timed to run the runner into the border.
        Play(2, "wait 3.18", "hold right 0.5");
        Assert.True(TrackManager.playerDeath);
        Assert.Equal("Dissolve", Runner.children.Single().GetComponent<Renderer>().sharedMaterial.name);
        Assert.True(Runner.GetComponent<Animator>().GetBool("Dissolve"));
    }

    [Fact]
    public void Picked_coins_count_on_screen_and_join_the_saved_total_once_at_death()
    {
        // Starting from a saved total of 5, the final total must equal 5 plus the on-screen count,
        // so coins are added once.
        PlayerPrefs.SetInt("CoinsTrack", 5);
        Play(2);
        var coin = Engine.objects.Where(o => o.tag == "Coin").OrderBy(o => o.transform.position.z).First();
        SteerTo(coin.transform.position.x);
        Run("wait 3.6");
        Assert.Equal(": 1", Text("Coins"));
        UntilDeath();
        Run("wait 1");
        Assert.Equal(5 + int.Parse(Text("Coins").Substring(2)), PlayerPrefs.GetInt("CoinsTrack"));
    }

    [Fact]
    public void The_camera_activates_and_follows_the_selected_character()
    {
        // Set here, after the constructor, so it overrides the default character.
        PlayerPrefs.SetString("SelectedPlayer", "XBot");
        Play(2, "hold right 0.5", "wait 0.5");
        Assert.Equal("XBot", Runner.gameObject.name);
        Assert.All(new[] { "Spike", "VanGuard", "YBot", "XFace" }, n => Assert.Null(GameObject.Find(n)));
        // After steering right, the camera must lag the runner by no more than half a unit on x.
        Assert.InRange(GameObject.Find("Main Camera").transform.position.x, Runner.position.x - 0.5f, Runner.position.x);
    }

    [Fact]
    public void Game_music_plays_while_music_is_on()
    {
        Assert.Contains("speaker: Run", Play(2, "wait 0.1"));
        PlayerPrefs.SetInt("MusicOn", 1);
        // With MusicOn unset the game music plays, and a saved 1 silences it.
        Assert.DoesNotContain("speaker: Run", Play(2, "wait 0.1"));
    }
}
