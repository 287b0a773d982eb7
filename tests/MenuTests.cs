/*
 * Drives the main menu through typed clicks, keys and slides and checks panels, listeners, prefs
 * and the engine's audio and time state. Launch starts the host and waits a second so the menu
 * scene is built and started. Prefs set before Launch act as values kept from an earlier session,
 * since Launch itself does not clear them.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void LaunchResetsTheRoundAndOpensTheMainMenu()
    {
        // Both stored values are expected to be replaced at launch: CLevel by 0 and Main by 1.
        PlayerPrefs.SetInt("CLevel", 4);
        PlayerPrefs.SetInt("Main", 0);
        Launch();
        Assert.Equal(0, PlayerPrefs.GetInt("CLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Main"));
        Assert.True(Active("MainMenuPanel"));
        Assert.True(Listening("MenuCamera"));
        Assert.False(Active("RCCMainCamera"));
    }

    [Fact]
    public void PlayShowsTheCarCameraAndTheLevels()
    {
        Launch("click Play");
        Assert.False(Active("MainMenuPanel"));
        Assert.True(Active("RCCMainCamera"));
        Assert.True(Active("LevelsPanel"));
    }

    [Fact]
    public void UnlockedLevelsHideTheirLocks()
    {
        PlayerPrefs.SetInt("Lock3", 1);
        Launch("click Play", "wait 1");
        Assert.False(Active("Lock3"));
        Assert.True(Active("Lock2"));
    }

    [Fact]
    public void SoundTogglesTheStoredValueAndTheListener()
    {
        Launch("click Sound_ON_OFF");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.True(AudioListener.pause);
        Run("click Sound_ON_OFF");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void StoredSoundIsAppliedAfterALoadAndTheFirstPressTurnsItOn()
    {
        // A stored 1 is expected to pause audio at launch, and the first press then clears it to
        // 0.
        PlayerPrefs.SetInt("Sound", 1);
        Launch();
        Assert.True(AudioListener.pause);
        Run("click Sound_ON_OFF");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void SettingsOpenSetTheMusicVolumeAndClose()
    {
        Launch("click Setting", "slide 0.25");
        // The music source's volume is expected to follow the slider value.
        Assert.Equal(0.25f, Program.Find("Music").GetComponent<AudioSource>().volume);
        Run("click SoundClose");
        Assert.False(Active("VolumePanel"));
    }

    [Fact]
    public void ExitOpensThePanelNoClosesItAndYesQuits()
    {
        Launch("click Exit");
        Assert.True(Active("ExitPanel"));
        Run("click NO");
        Assert.False(Active("ExitPanel"));
        Assert.Contains("quit", Run("click Exit", "click Yes"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EscapeFreezesTimeAndAudioUntilNo()
    {
        // The key is held for one frame; the wait then runs frames even at timeScale 0.
        Launch("key Escape", "wait 1");
        Assert.True(Active("ExitPanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.Equal("play Click\n", Run("click NO"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void LinksOpenTheirUrlsWithAClick()
    {
        Launch();
        // Each of the first three clicks plays Click and then opens its link; Back_Internet only
        // plays the clip.
        Assert.Matches("^play Click\nopen https://play.google.com/store/apps/details.*\nplay Click\nopen .*developer.*\nplay Click\nopen .*privacy-policy/\nplay Click\n$",
            Run("click RateUS", "click MoreGames", "click Privacy", "click Back_Internet"));
    }

    [Fact]
    public void ClicksPlayNoClipWhileSoundIsOff()
    {
        Launch();
        // Set after Launch, so AudioListener.pause stays false and the stub would print any played
        // clip; the test expects the game to check the stored Sound itself.
        PlayerPrefs.SetInt("Sound", 1);
        Assert.DoesNotContain("play Click", Run("click RateUS", "click Back_Internet"));
    }
}
