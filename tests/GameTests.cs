using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The Unity stand-in's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Gathers everything printed during one test, so assertions can search it.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    // Each test starts as a new run of the game: no pop-up kept from another test, no saved values.
    public GameTests()
    {
        // GameObject.Find returns the oldest active PopupCanvas still alive; DestroyImmediate
        // removes it with its child panel and buttons, so the next BuildScene starts without it.
        GameObject kept = GameObject.Find("PopupCanvas");
        if (kept)
        {
            GameObject.DestroyImmediate(kept);
        }
        // Clears memory only; the file on disk is left alone because Save is not called.
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
    }

    // 1 where shown: the panel, then OK, quit Yes and No, rate Yes, Later and Never; then the texts.
    static string PopUpState()
    {
        PopUpManager popUp = GameObject.FindObjectOfType<PopUpManager>();
        Component[] buttons = { popUp.okButton, popUp.appQuitYesButton, popUp.appQuitNoButton, popUp.rateYesButton, popUp.rateLaterButton, popUp.rateNeverButton };
        // For example "1100000 : " means panel and OK shown, all else hidden, heading and message
        // empty; a Text never set is null and concatenates as nothing.
        return (popUp.popUpCanvas.activeSelf ? "1" : "0") + string.Concat(buttons.Select(b => b.gameObject.activeSelf ? 1 : 0))
            + " " + popUp.popUpHeadingText.text + ": " + popUp.popUpMessageText.text;
    }

    [Fact]
    public void FirstPopUpSurvivesSceneLoads()
    {
        PlayerPrefs.SetInt("environment", 1);
        Program.BuildScene(2);
        PopUpManager first = GameObject.FindObjectOfType<PopUpManager>();
        // moreBtn loads another scene, which destroys everything not kept across loads; the
        // BuildScene that follows adds a further PopupCanvas.
        Program.Handle("Complete moreBtn");
        Program.BuildScene(2);
        // Program.Find picks the newest live PopupCanvas, so the assertion passes only if the
        // first PopUpManager's panel is the one shown.
        Program.Handle("PopupCanvas DisplayPopUp");
        Assert.True(first && first.popUpCanvas.activeSelf);
    }

    [Fact]
    public void AlertShowsOnlyOKUntilPressed()
    {
        Program.BuildScene(2);
        Program.Handle("PopupCanvas DisplayPopUp");
        Assert.Equal("1100000 : ", PopUpState());
        Program.Handle("PopupCanvas OKPressed");
        Assert.StartsWith("0", PopUpState());
    }

    [Fact]
    public void QuitConfirmationShowsYesAndNo()
    {
        Program.BuildScene(2);
        Program.Handle("PopupCanvas displayApplicationQuitPopup");
        Assert.Equal("1011000 Alert: Are you sure you want to quit this game?", PopUpState());
    }

    [Fact]
    public void RatingPopUpOpensTheStorePageOrIsNeverShownAgain()
    {
        Program.BuildScene(2);
        Program.Handle("PopupCanvas showRatingPopup");
        Assert.Equal("1000111 RATE THIS GAME: How do you like this game? Help others by rating it on the AppStore", PopUpState());
        Program.Handle("PopupCanvas RatingYesPressed");
        Assert.Contains("URL opened: market://", output.ToString());
        Assert.StartsWith("0", PopUpState());
        Program.Handle("PopupCanvas RatingNeverPressed");
        Assert.Equal(1, PlayerPrefs.GetInt("NeverRate"));
    }

    [Fact]
    public void RatingPromptComesFiveMinutesLater()
    {
        PlayerPrefs.SetInt("GettingFirstInstance", 1);
        // Six minutes back is past the five-minute wait, so building scene 1 must open the rating
        // prompt and move oldDateTime to about now.
        PlayerPrefs.SetString("oldDateTime", DateTime.Now.AddMinutes(-6).ToString());
        Program.BuildScene(1);
        Assert.StartsWith("1000111", PopUpState());
        Assert.True(DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("oldDateTime")) < TimeSpan.FromMinutes(1));
    }

    /// <summary>
    /// Rows: a first run writes GettingFirstInstance 1 without prompting; four minutes is too soon;
    /// scene 2 does not prompt even at ten; NeverRate 1 stops even that write, so the expected
    /// value is 1 - neverRate.
    /// </summary>
    [Theory]
    [InlineData(1, 0, 10, 0)] // first run: seeds the time
    [InlineData(1, 1, 4, 0)]
    [InlineData(2, 1, 10, 0)]
    [InlineData(1, 0, 10, 1)] // never: not even seeded
    public void RatingPromptWaits(int scene, int started, int minutesAgo, int neverRate)
    {
        PlayerPrefs.SetInt("GettingFirstInstance", started);
        PlayerPrefs.SetString("oldDateTime", DateTime.Now.AddMinutes(-minutesAgo).ToString());
        PlayerPrefs.SetInt("NeverRate", neverRate);
        Program.BuildScene(scene);
        Assert.StartsWith("0", PopUpState());
        Assert.Equal(1 - neverRate, PlayerPrefs.GetInt("GettingFirstInstance"));
    }

    [Theory]
    [InlineData("Barrier", true)]
    [InlineData("Barrier2", false)]
    public void BarrierClearsItsOwnFlagWhileAStopColliderIsInside(string barrier, bool first)
    {
        Program.BuildScene(2);
        gamemanager manager = GameObject.FindObjectOfType<gamemanager>();
        // Rock's collider has no "stop" tag, so entering changes neither flag.
        Program.Handle(barrier + " OnTriggerEnter Rock");
        Assert.True(manager.bariercheck && manager.bariercheck1);
        Program.Handle(barrier + " OnTriggerEnter Car");
        Program.Handle(barrier + " OnTriggerExit Rock");
        // With Car still inside, Barrier clears only bariercheck and Barrier2 only bariercheck1:
        // for first = true the pair is {false, true}.
        Assert.Equal(new[] { !first, first }, new[] { manager.bariercheck, manager.bariercheck1 });
        Program.Handle(barrier + " OnTriggerExit Car");
        Assert.True(manager.bariercheck && manager.bariercheck1);
    }

    [Theory]
    [InlineData(1, "0,,")]
    [InlineData(2, ",0,")]
    [InlineData(3, ",,0")]
    [InlineData(0, ",,")]
    public void CompleteScreenRestoresMusicShowsAnAdAndOpensTheLevel(int environment, string opened)
    {
        PlayerPrefs.SetInt("environment", environment);
        PlayerPrefs.SetInt("grasslevel", 4);
        PlayerPrefs.SetInt("snowlevel", 5);
        PlayerPrefs.SetInt("desertlevel", 6);
        Program.BuildScene(2);
        AudioSource music = GameObject.FindObjectOfType<MusicManager>().GetComponent<AudioSource>();
        music.volume = 0.5f;
        // Start is sent again after the volume is lowered to 0.5, so the test sees it set back to
        // 1.
        Program.Handle("Complete Start");
        Assert.Equal(1, music.volume);
        Assert.Contains("Interstitial ad shown", output.ToString());
        // environment picks one counter: 1 with grasslevel 4 writes "0" to level4, giving "0,,";
        // environment 0 writes none of the three.
        Assert.Equal(opened, string.Join(",", new[] { 4, 5, 6 }.Select(n => PlayerPrefs.GetString("level" + n))));
    }

    [Fact]
    public void ReplayPointsTheCounterAtTheSelectedLevel()
    {
        PlayerPrefs.SetInt("environment", 1);
        PlayerPrefs.SetInt("selected", 3);
        PlayerPrefs.SetInt("grasslevel", 9);
        Program.BuildScene(2);
        // timeScale is static and not reset between tests; zero here shows that moreBtn sets it
        // back to 1.
        Time.timeScale = 0;
        Program.Handle("Complete moreBtn");
        Assert.Equal(3, PlayerPrefs.GetInt("grasslevel"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("loading", SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData("nextBtn", 4, "loading", 5)]
    [InlineData("homeBtn", 4, "loadingstart", 4)]
    [InlineData("nextBtn", 20, "selection", 20)] // the last level goes to selection only
    public void ButtonClicksAndLoadsItsScene(string button, int selected, string scene, int level)
    {
        PlayerPrefs.SetInt("environment", 1);
        PlayerPrefs.SetInt("grasslevel", selected);
        PlayerPrefs.SetInt("selected", selected);
        Program.BuildScene(2);
        Program.Handle("Complete " + button);
        Assert.EndsWith("Sound played: click\nScene loaded: " + scene + "\n", output.ToString());
        Assert.Equal(level, PlayerPrefs.GetInt("grasslevel"));
    }

    /// <summary>
    /// Elock1 starts as 2 - environment: from environment 1 the last level takes {1, 1} to "0 1";
    /// from environment 2 both end at 0, by next or home.
    /// </summary>
    [Theory]
    [InlineData("nextBtn", 1, "0 1")]
    [InlineData("nextBtn", 2, "0 0")]
    [InlineData("homeBtn", 2, "0 0")]
    public void LastLevelUnlocksTheNextEnvironmentAndRelocks(string button, int environment, string unlocked)
    {
        PlayerPrefs.SetInt("environment", environment);
        PlayerPrefs.SetInt("selected", 20);
        PlayerPrefs.SetInt("Elock1", 2 - environment);
        PlayerPrefs.SetInt("Elock2", 1);
        PlayerPrefs.SetInt("level0", 1);
        Program.BuildScene(2);
        Program.Handle("Complete " + button);
        Assert.Equal(unlocked, PlayerPrefs.GetInt("Elock1") + " " + PlayerPrefs.GetInt("Elock2"));
        // level0 goes from 1 to 0, and level1 to level19 read 1 afterwards.
        Assert.Equal("01111111111111111111", string.Concat(Enumerable.Range(0, 20).Select(n => PlayerPrefs.GetInt("level" + n))));
    }
}
