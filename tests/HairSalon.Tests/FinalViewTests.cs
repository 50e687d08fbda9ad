/*
 * Checks the final page reached by Done: the ad shown on the way, the styled girl carried over,
 * and the Home, Save and Share buttons. ToTheFinalView plays a fixed route with a cut and Hat_3.
 * Save and Share are checked to hide the buttons while the screen is captured and to write PNGs
 * into the Gallery or Facebook subfolder of the test's data folder. They then show a prompt that
 * clears after two seconds.
 */
using System.IO;
using System.Linq;
using BigGustave;
using Facebook;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FinalViewTests : Play
{
    static void ToTheFinalView()
    {
        Do("tap Play", "tap Amy", "tap Scissor", "down 1.4 0.9", "up", "tap Next", "tap Hat", "tap Item_3", "tap Done");
    }

    static bool ButtonsShown()
    {
        return Active("Home") && Active("Save") && Active("Share");
    }

    [Fact]
    public void DoneShowsAnAdThenTheFinalViewWithTheStyledGirl()
    {
        Do("tap Play", "tap Amy", "tap Scissor", "down 1.4 0.9", "up", "tap Next", "tap Hat", "tap Item_3");
        float cut = GameObject.Find("Hair1").transform.localScale.y;
        Do("tap Done");
        // With an interstitial loaded, Done shows it and also turns on the banner.
        Assert.Contains("AdMob: interstitial shown", output.ToString());
        Assert.Equal("FinalView", UIController.instance.currentVisiblePage);
        Assert.True(Admob.Instance.bannerView.shown);
        Assert.Equal(cut, GameObject.Find("Hair1").transform.localScale.y);
        Assert.StartsWith("Hat_3", Get<SpriteRenderer>("Hat").sprite.texture.name);

        // With the interstitial destroyed, the next Done takes the Unity Ads path instead, which
        // prints a blank-ad line and still reaches the final view.
        Admob.Instance.interstitial.Destroy();
        // This second route skips the cut and goes straight from Amy to Next and Done.
        Do("tap Home", "tap Play", "tap Amy", "tap Next", "tap Done");
        Assert.Contains("Unity Ads: showing a blank ad", output.ToString());
        Assert.Equal("FinalView", UIController.instance.currentVisiblePage);
        // Admob outlives the scene, so the other tests get a loaded interstitial again.
        Admob.Instance.InterstitialAdClosed(null, System.EventArgs.Empty);
    }

    [Fact]
    public void SaveWritesTheScreenToTheGalleryAndSaysSo()
    {
        ToTheFinalView();
        Text prompt = Get<Text>("Prompt");
        Do("tap Save");
        Assert.False(ButtonsShown());
        // A tenth of a second is enough for the capture to end and the buttons to return.
        Do("wait 0.1");
        Assert.True(ButtonsShown());
        // Single both returns the path and asserts that exactly one image was written.
        string saved = Directory.GetFiles(Path.Combine(data, "Gallery")).Single();
        Assert.Contains("Success : " + saved, output.ToString());
        using (FileStream file = File.OpenRead(saved))
        {
            Png png = Png.Open(file);
            // The saved image is parsed with BigGustave and must be 1280 by 720.
            Assert.Equal((1280, 720), (png.Width, png.Height));
        }
        Assert.True(prompt.enabled);
        Assert.Equal("Image saved in gallery !", prompt.text);
        Do("wait 2");
        Assert.False(prompt.enabled);
        Assert.Equal("", prompt.text);
    }

    [Fact]
    public void ShareSignsInOnceAndPostsTheScreen()
    {
        ToTheFinalView();
        Do("tap Share", "wait 0.1");
        Assert.True(FB.IsLoggedIn);
        Assert.Contains("Facebook: signed in with email,publish_actions", output.ToString());
        Assert.Contains("Facebook: POST me/photos kept ", output.ToString());
        Assert.Equal("Image Share to FB !", Get<Text>("Prompt").text);
        Assert.True(ButtonsShown());

        // The second Share must not sign in again: the Facebook folder gains a second screenshot,
        // but only one sign-in line is printed.
        Do("wait 2", "tap Share", "wait 0.1");
        string[] posts = Directory.GetFiles(Path.Combine(data, "Facebook"));
        Assert.Equal(2, posts.Length);
        Assert.All(posts, p => Assert.EndsWith("Screenshot.png", p));
        Assert.Single(output.ToString().Split('\n'), line => line.StartsWith("Facebook: signed in"));
    }

    [Fact]
    public void HomeClearsTheGameForAFreshRound()
    {
        ToTheFinalView();
        Do("tap Home");
        Assert.Equal("MainMenu", UIController.instance.currentVisiblePage);
        Assert.False(Admob.Instance.bannerView.shown);
        // Home leaves no root object with a Hair component and hides the tool, the girl and every
        // accessory slot.
        Assert.DoesNotContain(Engine.Roots, g => g.GetComponent<Hair>() != null);
        foreach (string hidden in new[] { "DrawingTool", "Girl", "Hat", "HairBand", "SunGlass" }) Assert.False(Active(hidden));

        Do("tap Play", "tap Amy");
        // Picking Amy again rebuilds her first strand at its uncut 1.4.
        Assert.Equal(1.4f, GameObject.Find("Hair1").transform.localScale.y, 3);
    }
}
