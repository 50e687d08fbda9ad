/*
 * Checks the state right after the scene starts: only the main menu is shown, background music
 * plays, the music button shows SoundOn and the banner is hidden.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void TheGameStartsOnTheMainMenuWithMusic()
    {
        string look = Do("look");

        Assert.StartsWith("page: MainMenu\n", look);
        Assert.True(Active("MainMenu"));
        foreach (string page in new[] { "GirlSelection", "HairStyle", "Accessories", "FinalView", "Girl", "DrawingTool" })
            Assert.False(Active(page));
        Assert.Contains("BackGroundAudio pos (0.00, 0.00) angle 0.0 scale (1.00, 1.00) audio Music", look);
        Assert.Contains("UI/MainMenu/Music pos (0.00, 0.00) angle 0.0 scale (1.00, 1.00) image SoundOn", look);
        Assert.False(Admob.Instance.bannerView.shown);
    }
}
