/*
 * Tests that drive the game as a player would and check the scene objects it leaves behind. The
 * constructor puts the shared statics, PlayerPrefs, time scale, quit flag and volume back to start
 * values before Host.Start builds the scene, because tests run one at a time and share that state.
 * Each test then passes command strings such as "click", "wait", "swipe" and "key" through Play to
 * Host.Do. It finds objects by name or tag through Engine, and checks positions, flags, texts and
 * console output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program anew, past the instructions: the example's scene, an empty best
// score, the game's statics as at a start, and commands as a player types them.
public class GameTests
{
    /// <summary>
    /// Console output is sent here so tests can look for the lines the game prints, such as "ad
    /// requested", "ad shown" and "needs a GUIText".
    /// </summary>
    readonly StringWriter console = new();

    public GameTests()
    {
        // Every start value is set before Host.Start, so the scene it builds sees this state and
        // not what the previous test left behind.
        Console.SetOut(console);
        // A new temp file per test means no best score carries over from an earlier test.
        PlayerPrefs.path = Path.GetTempFileName();
        // The pause test leaves the time scale at 0, and without this reset later tests would not
        // advance.
        Time.timeScale = 1;
        Application.hasQuit = false;
        AudioListener.volume = 1;
        ManagerPlatformer.brojacReklama = 0;
        ManagerPlatformer.highscore = 0;
        ManagerPlatformer.karta = false;
        ManagerPlatformer.zvuk = true;
        // True skips the instructions screen; the first test sets it to false to see that screen.
        ManagerPlatformer.pokazaoIns = true;
        ManagerPlatformer.novcici = 0;
        SmoothLookAt.krenuo = false;
        SmoothLookAt.pomeraj = 0;
        Host.Start();
    }

    /// <summary>
    /// First throws if no object has the name, and returns the earliest match when several share
    /// it.
    /// </summary>
    static GameObject Find(string name) => Engine.All().First(g => g.name == name);
    static GameObject Pepa => Find("pepa");
    static CharacterMotor Motor => Pepa.GetComponent<CharacterMotor>();
    static joystick Joy => Pepa.GetComponent<joystick>();
    static string Text(string name) => Find(name).guiText.text;
    static Vector3 At(string name) => Find(name).transform.position;

    static void Play(params string[] commands)
    {
        foreach (var c in commands)
            Host.Do(c);
    }

    // Something tagged in pepa's lane, dz ahead of it.
    static GameObject Put(string tag, float dz)
    {
        // Put builds a trigger box 20 wide and 10 tall and deep, placed 5 up so it spans pepa's
        // lane at the given distance ahead.
        var g = new GameObject(tag) { tag = tag };
        g.transform.position = Pepa.transform.position + new Vector3(0, 5, dz);
        var box = g.AddComponent<Collider>();
        box.isTrigger = true;
        box.size = new Vector3(20, 10, 10);
        return g;
    }

    [Fact]
    public void FirstStartShowsInstructionsThenRuns_LaterStartsSkipThem()
    {
        ManagerPlatformer.pokazaoIns = false;
        // With the instructions due, a play click leaves pepa stopped. The instructions stay
        // centred at viewport x 0.5 until they slide off to x 2 once the run starts.
        Play("click playBtn", "wait 1");
        Assert.Equal(0.5f, At("instructions").x);
        Assert.True(Motor.mrtav);
        Play("wait 3.5");
        Assert.Equal(2f, At("instructions").x);
        Assert.False(Find("logo").activeSelf || Find("playBtn").activeSelf || Find("playBtn2").activeSelf);
        Assert.True(Find("coinMeter").guiTexture.enabled);
        Assert.True(Pepa.animation.IsPlaying("Trk"));
        Assert.True(SmoothLookAt.krenuo);
        Assert.Equal(("easy", false), (Motor.mode, Motor.mrtav));

        // krenuo is cleared by hand so the check after playBtn2 shows that this later start set it
        // again while skipping the instructions.
        SmoothLookAt.krenuo = false;
        Host.Start();
        Play("click playBtn2");
        Assert.Equal(("hard", false, true), (Motor.mode, Motor.mrtav, SmoothLookAt.krenuo));
    }

    [Fact]
    public void RunShowsBestScoreThenDistance_SpeedGrows_SkyStaysAhead_LoadingSlidesAway()
    {
        // The best score is stored before the restart so the fresh start reads 7 and shows it
        // until the run begins.
        PlayerPrefs.SetInt("highscore", 7);
        Host.Start();
        Assert.Equal("7 m", Text("distancaTxt"));
        Assert.Equal(0.5f, At("loading").x);
        Play("wait 1.6");
        Assert.Equal(2f, At("loading").x);
        Play("click playBtn2", "wait 1");
        Assert.InRange(Joy.brzina, 15.05f, 16);
        Assert.Equal(Mathf.Round(Joy.distancaInt / 100) + " m", Text("distancaTxt"));
        Assert.InRange(Joy.distancaInt, 800, 1000);
        // The sky is kept 430 units ahead of pepa on z, to two decimal places.
        Assert.Equal(Pepa.transform.position.z + 430, At("nebo").z, 2);
        // A second at 30 frames a second adds what it adds at 60.
        var (brzina, distanca) = (Joy.brzina, Joy.distancaInt);
        // Thirty frames of 1/30 s make one second; speed should gain the same 0.12 it gains over
        // sixty frames.
        for (var i = 0; i < 30; i++)
            Engine.Frame(1 / 30f);
        Assert.Equal(0.12f, Joy.brzina - brzina, 3);
        // Distance gains about 60 units per unit of speed each second, so the gain lies between
        // the start and end speeds times 60.
        Assert.InRange(Joy.distancaInt - distanca, 60 * brzina, 60 * Joy.brzina);
    }

    [Fact]
    public void SwipesChangeLanesUpToTheEdges_ATapIsNoSwipe()
    {
        // One swipe left reaches the left lane at x −31 within 0.2 s, plays the jump sound and
        // shifts the camera by 12.
        Play("click playBtn", "swipe left", "wait 0.2");
        Assert.Equal(-31, Pepa.transform.position.x, 2);
        Assert.True(Joy.jumpSound.isPlaying);
        Assert.Equal(12, SmoothLookAt.pomeraj);
        // A second left swipe is ignored at the edge, so the lane stays 1.
        Play("swipe left", "wait 0.2");
        Assert.Equal((1, -31f), (joystick.linija, Pepa.transform.position.x));
        // A press and release at the same mouse position, 0.02 s apart, is a tap and must not
        // change lanes.
        Input.Press(Input.mousePosition);
        Play("wait 0.02");
        Input.Release(Input.mousePosition);
        Play("wait 0.02");
        Assert.Equal(1, joystick.linija);
        // Two right swipes take lane 1 to lane 3 at x 41, and a third is ignored at that edge. The
        // camera shift flips to −12.
        Play("swipe right", "swipe right", "wait 0.2", "swipe right", "wait 0.2");
        Assert.Equal((3, 41f), (joystick.linija, Pepa.transform.position.x));
        Assert.Equal(-12, SmoothLookAt.pomeraj);
    }

    [Fact]
    public void SwipeUpJumpsAndLands()
    {
        Play("click playBtn", "swipe up", "wait 0.2");
        Assert.True(Pepa.transform.position.y > 5);
        Assert.True(Pepa.animation.IsPlaying("Skok"));
        Play("wait 1.2");
        // 1.4 s after the swipe up the jump has ended back on the ground at y 0.
        Assert.Equal(0, Pepa.transform.position.y);
    }

    [Fact]
    public void SwipeDownSlidesThenStandsUp()
    {
        Play("click playBtn", "swipe down", "wait 0.1");
        Assert.True(Pepa.animation.IsPlaying("kliza"));
        // Sliding lowers the controller height from 18 to 12 until the slide ends and running
        // resumes.
        Assert.Equal(12, Pepa.GetComponent<CharacterController>().height);
        Play("wait 1.2");
        Assert.Equal(18, Pepa.GetComponent<CharacterController>().height);
        Assert.True(Pepa.animation.IsPlaying("Trk"));
        Assert.False(Joy.klizi);
    }

    [Fact]
    public void CoinIsCountedWithSmokeAndSound_CoinsSpin()
    {
        Play("click playBtn", "wait 1");
        // Sorting by z puts the nearest coin first; it has been collected and hidden after one
        // second.
        var coins = Engine.All().Where(g => g.CompareTag("novcici")).OrderBy(g => g.transform.position.z).ToList();
        Assert.False(coins[0].activeSelf);
        Assert.Equal(2, ManagerPlatformer.novcici);
        Assert.NotEqual(0, coins[3].transform.eulerAngles.y);
        // The smoke object that matters is the one at the collected coin's z.
        var smoke = Engine.All().Single(g => g.name == "dim1" && g.transform.position.z == coins[0].transform.position.z);
        Assert.True(smoke.activeSelf && smoke.particleSystem.isPlaying);
        Assert.Equal("coin", Find("One shot audio").audio.clip.name);
        Play("wait 1");
        Assert.DoesNotContain(smoke, Engine.All());
    }

    [Fact]
    public void FullCoinMeterTriplesSpeedWithShieldForSixSecondsThenEnds()
    {
        // One coin short of the meter, so the first coin picked up fills it.
        ManagerPlatformer.novcici = ManagerPlatformer.novcicaZaKartu - 1;
        Play("click playBtn", "wait 1");
        Assert.True(ManagerPlatformer.karta);
        // Speed roughly triples from about 10 to 30 while the power-up lasts.
        Assert.InRange(Joy.brzina, 30, 31);
        Assert.True(Find("zastita").particleSystem.isPlaying);
        // The shield lets pepa pass this obstacle without the motor pausing.
        Put("smrt", 30);
        Play("wait 3");
        Assert.False(Motor.paused);
        Assert.True(ManagerPlatformer.karta);
        // About 6.6 s after the start the power-up, begun during the first second, has ended.
        Play("wait 2.6");
        Assert.False(ManagerPlatformer.karta);
        Assert.InRange(Joy.brzina, 10, 11);
        Assert.False(Find("zastita").particleSystem.isPlaying);
    }

    [Fact]
    public void ObstacleKills_ScoreIsShownAndKept_BestComesBackAtNextStart()
    {
        Play("click playBtn", "wait 0.5");
        Put("smrt", 30);
        Play("wait 0.3");
        Assert.True(Motor.paused && Motor.mrtav);
        Assert.True(Pepa.GetComponent<detekcijaUdara>().deadSound.isPlaying);
        Assert.True(Find("dim2").particleSystem.isPlaying);
        // On death pepa is thrown above y 5 while the smoke and death sound play.
        Assert.True(Pepa.transform.position.y > 5);
        Play("wait 0.6");
        Assert.Equal(0.5f, At("scoreboard").x);
        // The shown score is duljina divided by 100 and rounded, in metres.
        var score = (int)Mathf.Round(ManagerPlatformer.duljina / 100);
        Assert.Equal(score + " m", Text("finalscore"));
        Assert.True(Find("newhs").activeSelf);

        // The static best is cleared, so the next start must read the kept score back from
        // PlayerPrefs.
        ManagerPlatformer.highscore = 0;
        Host.Start();
        Assert.Equal(score + " m", Text("distancaTxt"));
    }

    [Fact]
    public void ScoreBelowTheBestHidesNewhsAndKeepsTheBest()
    {
        // A best of 1000 is more than a short run can reach, so this run is not a new best.
        PlayerPrefs.SetInt("highscore", 1000);
        Host.Start();
        Play("click playBtn", "wait 0.5");
        Put("smrt", 30);
        Play("wait 1");
        Assert.False(Find("newhs").activeSelf);
        Assert.Equal(1000, PlayerPrefs.GetInt("highscore"));
    }

    [Fact]
    public void WaterKills_UnlessThePowerUpIsOnThenLifts()
    {
        Play("click playBtn", "wait 0.5");
        ManagerPlatformer.karta = true;
        // Water right at pepa with the power-up on lifts pepa to y 5 instead of killing.
        Put("voda", 0);
        Play("wait 0.01");
        Assert.Equal(5, Pepa.transform.position.y);
        Assert.False(Motor.paused);
        ManagerPlatformer.karta = false;
        Put("voda", 30);
        Play("wait 0.2");
        Assert.True(Motor.paused && Motor.mrtav);
    }

    [Fact]
    public void FallBelowMinus30SnapsBackToGround()
    {
        // Below −30 on y, one short frame is enough for pepa to be put back at y 0.
        Pepa.transform.position = new Vector3(5.8f, -40, 0);
        Play("wait 0.02");
        Assert.Equal(0, Pepa.transform.position.y);
    }

    [Fact]
    public void LevelIsLaidOut_PortalClearsItAndLaysTheNextBatch()
    {
        var sections = GameObject.FindGameObjectsWithTag("zemlja");
        // Eleven sections sit 400 apart from z 0 to z 4000.
        Assert.Equal(Enumerable.Range(0, 11).Select(i => i * 400f), sections.Select(s => s.transform.position.z).OrderBy(z => z));
        Assert.Equal("elementStart", sections.Single(s => s.transform.position.z == 0).name);
        Assert.Equal("elementPrazan", sections.Single(s => s.transform.position.z == 800).name);
        Assert.Equal("elementFinalni", sections.Single(s => s.transform.position.z == 4000).name);
        // Moving pepa onto the last section reaches the portal. The next batch covers z 4400 to
        // 8000 and the plane moves to 8000.
        Pepa.transform.position = new Vector3(5.8f, 0, 4000);
        Play("wait 0.1");
        var next = GameObject.FindGameObjectsWithTag("zemlja").Select(s => s.transform.position.z).OrderBy(z => z);
        Assert.Equal(Enumerable.Range(11, 10).Select(i => i * 400f), next);
        Assert.Equal(8000, At("Plane").z);
    }

    [Fact]
    public void EnemiesMoveOnlyWhilePepaIsNear()
    {
        GameObject Enemy(float z)
        {
            var g = new GameObject("enemy");
            g.transform.position = new Vector3(41, 10, z);
            return g;
        }
        var near = Enemy(300).AddComponent<bubaKretanje>();
        var far = Enemy(1000).AddComponent<bubaKretanje>();
        var monster = Enemy(300).AddComponent<cudovisteS>();
        Play("wait 0.5");
        // The near enemy at z 300 moves 25 units toward pepa in half a second. The one at z 1000
        // is too far and stays put.
        Assert.Equal(275, near.transform.position.z, 0);
        Assert.Equal(1000, far.transform.position.z);
        Assert.Equal(25, monster.transform.position.y, 0);
        // The monster rises to y 25 and turns about 180°, and by two seconds its direction has
        // flipped to −1.
        Assert.InRange(Math.Abs(monster.transform.eulerAngles.y), 170, 180);
        Play("wait 1.5");
        Assert.Equal(-1, monster.smer);
    }

    [Fact]
    public void LightStaysOffForTheFlashThenFades()
    {
        var light = Find("light").GetComponent<Light>();
        // The light is off at start, then on and already fading below full after half a second.
        Assert.False(light.enabled);
        Play("wait 0.5");
        Assert.True(light.enabled);
        Assert.InRange(light.intensity, 0.7f, 0.95f);
    }

    [Fact]
    public void RoadGetsRoadMat() => Assert.Equal("RoadMat", Find("road").GetComponent<Renderer>().material.name);

    [Fact]
    public void FpsWritesTheFrameRate_WithoutGUITextItDisablesItself()
    {
        Play("wait 0.6");
        // "wait" steps at 60 frames a second, so the counter shows 60.00.
        Assert.Equal("60.00", Text("fps"));
        // An fps object with no GUIText disables itself on its first frame and prints a warning.
        var bare = new GameObject("bare").AddComponent<fps>();
        Play("wait 0.02");
        Assert.False(bare.enabled);
        Assert.Contains("needs a GUIText", console.ToString());
    }

    [Fact]
    public void SoundButtonTogglesVolumeAndTexture()
    {
        Assert.Equal("buttonSound", Find("soundBtn").guiTexture.texture.name);
        Play("click soundBtn");
        // Each click flips volume between 0 and 1, the zvuk flag and the button texture.
        Assert.Equal((0f, false), (AudioListener.volume, ManagerPlatformer.zvuk));
        Assert.Equal("buttonSoundOff", Find("soundBtn").guiTexture.texture.name);
        Play("click soundBtn");
        Assert.Equal((1f, true), (AudioListener.volume, ManagerPlatformer.zvuk));
        Assert.Equal("buttonSound", Find("soundBtn").guiTexture.texture.name);
    }

    [Fact]
    public void PauseButtonAndKeysPauseAndResume_HomeQuits()
    {
        // While paused the time scale is 0, so a second's wait leaves pepa's z unchanged.
        Play("click playBtn", "click pauseBtn");
        var z = Pepa.transform.position.z;
        Play("wait 1");
        Assert.Equal((0f, true), (Time.timeScale, Motor.paused));
        Assert.Equal(z, Pepa.transform.position.z);
        // Menu resumes, Escape pauses again and Home quits.
        Play("key Menu", "wait 0.1");
        Assert.Equal((1f, false), (Time.timeScale, Motor.paused));
        Assert.True(Pepa.transform.position.z > z);
        Play("key Escape");
        Assert.True(Motor.paused);
        Play("key Home");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void QuitButtonEndsTheProgram()
    {
        Play("click quitBtn");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void ReplayShowsLoadingAndLoadsTheSceneAnew_StaticsLast()
    {
        var pepa = Pepa;
        // Replay loads a new scene, so Pepa now finds a different object, and loading shows
        // centred again.
        Play("click playBtn", "wait 1", "click replayBtn", "wait 0.01");
        Assert.NotSame(pepa, Pepa);
        Assert.Equal(0.5f, At("loading").x);
        Assert.True(Find("playBtn").activeSelf && Motor.mrtav);
        // Each start adds one: the constructor's start plus this replay make 2. Coins are static
        // and survive the reload.
        Assert.Equal(2, ManagerPlatformer.brojacReklama);
        Assert.NotEqual(0, ManagerPlatformer.novcici);
    }

    [Fact]
    public void EveryThirdStartRequestsAnAdThatItsDeathShows()
    {
        // With the count starting at 0, only the third start, the second replay here, requests an
        // ad.
        Play("click replayBtn", "wait 0.01");
        Assert.DoesNotContain("ad requested", console.ToString());
        Play("click replayBtn", "wait 0.01");
        Assert.Contains("ad requested", console.ToString());
        Play("click playBtn", "wait 0.5");
        Assert.DoesNotContain("ad shown", console.ToString());
        Put("smrt", 30);
        Play("wait 0.3");
        // The ad is shown only on the death that follows that request.
        Assert.Contains("ad shown", console.ToString());
    }

    [Fact]
    public void HudScalesWithScreenWidth()
    {
        // The logo inset and text size follow the screen width the engine uses.
        Assert.Equal(new Rect(-128, -64, 256, 128), Find("logo").guiTexture.pixelInset);
        Assert.Equal(20, Find("distancaTxt").guiText.fontSize);
    }
}
