/*
 * Drives the accessory page with scripted taps and checks what happens. Moving on from styling
 * keeps the cut hair, drops the tool and starts with no worn items. Tapping an item wears it at
 * the chosen girl's stored position, rotation and scale. Item_10 clears one slot and Refresh
 * clears all of them. Each test starts from a fresh scene set up by the Play base, and Worn and
 * Holders read the slot renderers and the panel's sprite names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AccessoryTests : Play
{
    static SpriteRenderer Worn(string slot)
    {
        return Get<SpriteRenderer>(slot);
    }

    /// <summary>
    /// Texture names of the accessory panel's holders, in holder order, so a test can compare the
    /// listing with a sequence such as Hat_1 to Hat_9.
    /// </summary>
    static string[] Holders()
    {
        return Get<PanelController>("AccessoryPanel").allDynamicImageHolders.Select(h => h.sprite.texture.name).ToArray();
    }

    [Fact]
    public void NextGoesToTheAccessoriesWithTheStyledHair()
    {
        // The scissor stroke at 1.4 0.9 cuts Amy's first strand. The later check that the scale is
        // below 1.4, her uncut length, shows a cut happened, so the equality after Next is
        // meaningful.
        Do("tap Play", "tap Amy", "tap Scissor", "down " + "1.4 0.9", "up");
        float cut = GameObject.Find("Hair1").transform.localScale.y;
        Do("tap Next");
        Assert.Equal("Accessories", UIController.instance.currentVisiblePage);
        Assert.Equal(UIController.SelectedMode.HairAdorn, UIController.instance.currentMode);
        Assert.Equal(HairController.Tool.None, HairController.main.currentTool);
        Assert.False(Active("DrawingTool"));
        // The three slots start empty on this page, whatever the styling step did.
        foreach (string slot in new[] { "Hat", "HairBand", "SunGlass" }) Assert.Null(Worn(slot).sprite);
        Assert.Equal(cut, GameObject.Find("Hair1").transform.localScale.y);
        Assert.True(cut < 1.4f);
    }

    [Fact]
    public void AnItemIsWornAtTheGirlsOwnPlacement()
    {
        Do("tap Play", "tap Anna", "tap Next", "tap Hat");
        Assert.Equal("ShowPanel", Get<Animation>("AccessoryPanel").lastPlayed);
        Assert.Equal(Enumerable.Range(1, 9).Select(i => "Hat_" + i), Holders());
        Do("tap Item_4");
        // Anna is index 1 of the properties list, and Item_4 maps to index 3 of each placement
        // array.
        Girl.AccessoryProperties anna = Girl.main.properties[1];
        Transform hat = GameObject.Find("Hat").transform;
        Assert.StartsWith("Hat_4", Worn("Hat").sprite.texture.name);
        Assert.Equal(anna.hatsPosition[3], hat.localPosition);
        // Only z is compared, to three decimals, because an angle read back from localRotation
        // goes through a conversion and need not match the stored value exactly.
        Assert.Equal(anna.hatsRotation[3].z, hat.localRotation.eulerAngles.z, 3);
        Assert.Equal(anna.hatsScale[3], hat.localScale);
        Assert.Equal("HidePanel", Get<Animation>("AccessoryPanel").lastPlayed);

        Do("tap Sunglass");
        Assert.Equal(Enumerable.Range(1, 9).Select(i => "Sunglass_" + i), Holders());
        // Tapping another category switches the panel's list. HairBand's Item_7 reads index 6 of
        // Anna's arrays.
        Do("tap Item_2", "tap HairBand", "tap Item_7");
        Assert.StartsWith("Sunglass_2", Worn("SunGlass").sprite.texture.name);
        Assert.Equal(anna.sunglassPosition[1], GameObject.Find("SunGlass").transform.localPosition);
        Assert.StartsWith("HairBand_7", Worn("HairBand").sprite.texture.name);
        Assert.Equal(anna.hairbandScale[6], GameObject.Find("HairBand").transform.localScale);
    }

    [Fact]
    public void ItemsComeOffOneByOneOrAllAtOnce()
    {
        Do("tap Play", "tap Sophia", "tap Next", "tap Hat", "tap Item_1", "tap Sunglass", "tap Item_1", "tap HairBand", "tap Item_1");
        // Item_10 clears only the hat slot, and the sunglass and hairband stay worn.
        Do("tap Hat", "tap Item_10");
        Assert.Null(Worn("Hat").sprite);
        Assert.NotNull(Worn("SunGlass").sprite);
        Assert.NotNull(Worn("HairBand").sprite);

        Do("tap Close");
        Assert.Equal("HidePanel", Get<Animation>("AccessoryPanel").lastPlayed);
        // Refresh empties all three slots at once.
        Do("tap Refresh");
        foreach (string slot in new[] { "Hat", "HairBand", "SunGlass" }) Assert.Null(Worn(slot).sprite);
    }
}
