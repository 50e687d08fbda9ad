/*
 * Covers the main menu, page navigation, the quit paths and the ad fallbacks. Launch runs the
 * example program as a separate dotnet process on the test's data folder. It writes commands to
 * the program's input, closes that input and returns everything printed, which lets the music test
 * check that the switch persists across two launches. The other tests play in-process through the
 * Play base and call the Admob singleton's handlers directly.
 */
using System.Diagnostics;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    /// <summary>Runs the example program on this test's data folder with the player's commands.</summary>
    string Launch(string commands)
    {
        // The data folder is passed as the program's argument, so both launches share one
        // PlayerPrefs.txt.
        ProcessStartInfo start = new ProcessStartInfo("dotnet", new[] { Path.Combine(System.AppContext.BaseDirectory, "HairSalon.Example.dll"), data })
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using (Process game = Process.Start(start))
        {
            game.StandardInput.Write(commands);
            // Closing input marks the end of the commands, and ReadToEnd then returns once the
            // program stops writing.
            game.StandardInput.Close();
            string printed = game.StandardOutput.ReadToEnd();
            game.WaitForExit();
            return printed;
        }
    }

    [Fact]
    public void TheMusicSwitchIsKeptAcrossLaunches()
    {
        string first = Launch("tap Music\nwait 1\ntap Play\nlook\n");
        Assert.Contains("MusicEnable=false", File.ReadAllText(Path.Combine(data, "PlayerPrefs.txt")));
        // From the first page line on, no audio entry appears, because music was switched off
        // before Play.
        Assert.DoesNotContain(" audio ", first.Substring(first.IndexOf("page:")));

        string second = Launch("look\ntap Music\ntap Play\nlook\n");
        // The text begins with "page: ", so looks[0] is empty, looks[1] is the look at launch and
        // looks[2] is the look after Play.
        string[] looks = second.Substring(second.IndexOf("page:")).Split("page: ");
        Assert.Contains("Music pos (0.00, 0.00) angle 0.0 scale (1.00, 1.00) image SoundOff", looks[1]);
        Assert.DoesNotContain(" audio ", looks[1]);
        // With music back on, both the music and the tap sound play.
        Assert.Contains("audio Music audio Tap", looks[2]);
    }

    [Fact]
    public void PagesGoForwardAndBackAndTheBackKeyQuitsFromTheMainMenu()
    {
        Do("tap Play");
        Assert.True(Active("GirlSelection"));
        Assert.False(Active("MainMenu"));
        Do("tap Back");
        Assert.True(Active("MainMenu"));
        Assert.False(Active("GirlSelection"));

        // The first Escape goes back to the main menu, and the second, coming at once, does not
        // quit. Only after 0.1 s does Escape quit.
        Do("tap Play", "key Escape", "key Escape");
        Assert.True(Active("MainMenu"));
        Assert.False(Engine.quit);
        Do("wait 0.1", "key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MoreAppsOpensTheLinkAndExitQuits()
    {
        Do("tap MoreApps");
        Assert.Contains("Application.OpenURL: " + SalonScene.MoreAppsLink, output.ToString());
        Assert.False(Engine.quit);
        Do("tap Exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheBannerHidesOnTheMainMenuAndAClosedInterstitialIsReplaced()
    {
        Assert.False(Admob.Instance.bannerView.shown);
        Do("tap Play");
        Assert.True(Admob.Instance.bannerView.shown);
        Do("tap Back");
        Assert.False(Admob.Instance.bannerView.shown);

        InterstitialAd shown = Admob.Instance.interstitial;
        Assert.True(shown.IsLoaded());
        // The id is set before the ad closes to show that the replacement takes the current id.
        Admob.Instance.interstitialAdID = "interstitial-id";
        shown.Show();
        // The shown ad closes within 0.05 s, and a new loaded interstitial takes its place.
        Do("wait 0.05");
        Assert.NotSame(shown, Admob.Instance.interstitial);
        Assert.True(Admob.Instance.interstitial.IsLoaded());
        Assert.Equal("interstitial-id", Admob.Instance.interstitial.adUnitId);
    }

    [Fact]
    public void AFillFailureRetriesTheBannerOnceAtTheStandardSize()
    {
        AdFailedToLoadEventArgs noFill = new AdFailedToLoadEventArgs { Message = "No fill" };
        BannerView smart = Admob.Instance.bannerView;

        Admob.Instance.bannerAdID = "banner-id";
        // A No fill failure swaps the smart banner for a new one at AdSize.Banner with the current
        // id. A second failure keeps that retry and logs the message.
        Admob.Instance.BannerAdLoadFailed(smart, noFill);
        BannerView retried = Admob.Instance.bannerView;
        Assert.NotSame(smart, retried);
        Assert.Same(AdSize.Banner, retried.size);
        Assert.Equal("banner-id", retried.adUnitId);

        Admob.Instance.BannerAdLoadFailed(retried, noFill);
        Assert.Same(retried, Admob.Instance.bannerView);
        Assert.Contains("BannerAdLoadFailed event received.No fill", output.ToString());
    }
}
