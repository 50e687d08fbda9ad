/*
 * Checks girl selection and the face animations. AssertStrandsOf reads Girl<N>.txt, where N is the
 * zero-based id plus one, from the test output's Resources folder. It compares each spawned Hair
 * object, in root order, with one tab-separated line of x, y, z angle and y scale, and checks the
 * girl's default colour. FramesWith steps the engine one frame at a time and records the frames on
 * which an animator flag is set. The blink and smile checks use those frames to measure intervals.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GirlTests : Play
{
    static Hair[] Strands()
    {
        // Strands come in Engine.Roots order, which AssertStrandsOf relies on when it pairs line i
        // with the object named Hair i+1.
        return Engine.Roots.Select(g => g.GetComponent<Hair>()).Where(h => h != null).ToArray();
    }

    static void AssertStrandsOf(int girlId)
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", "HairPositionText", "Girl" + (girlId + 1) + ".txt");
        // Invariant culture makes parsing of the decimal point independent of the machine's
        // locale.
        float[][] lines = File.ReadAllLines(file).Select(l => l.Split('\t').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray()).ToArray();
        Hair[] strands = Strands();
        Assert.Equal(lines.Length, strands.Length);
        for (int i = 0; i < lines.Length; i++)
        {
            Transform t = strands[i].transform;
            Assert.Equal("Hair" + (i + 1), t.name);
            Assert.Equal(lines[i][0], t.position.x, 3);
            Assert.Equal(lines[i][1], t.position.y, 3);
            // Angles are compared to two decimals, while positions and scale are compared to
            // three.
            Assert.Equal(lines[i][2], t.eulerAngles.z, 2);
            Assert.Equal(lines[i][3], t.localScale.y, 3);
            Assert.Equal(HairController.main.GirlsDefaultColor[girlId], strands[i].GetComponent<SpriteRenderer>().color);
        }
    }

    [Fact]
    public void PickingAGirlShowsHerAndHerOwnHair()
    {
        Do("tap Play", "tap Anna");
        Assert.Equal("HairStyle", UIController.instance.currentVisiblePage);
        Assert.Equal("Anna", Get<SpriteRenderer>("Girl").sprite.texture.name);
        AssertStrandsOf(1);
        Assert.True(Active("DrawingTool"));
        Assert.False(Active("Hat") || Active("HairBand") || Active("SunGlass"));

        Do("tap Back", "tap Sophia");
        Assert.Equal("Sophia", Get<SpriteRenderer>("Girl").sprite.texture.name);
        AssertStrandsOf(3);
    }

    /// <summary>The frames, over the given seconds, on which the animator's parameter is true.</summary>
    static List<int> FramesWith(Animator animator, string parameter, float seconds)
    {
        List<int> frames = new List<int>();
        // Assumes 60 frames per second, so 8 seconds samples 480 frames.
        for (int i = 0; i < seconds * 60; i++)
        {
            Engine.Frame();
            if (animator.GetBool(parameter)) frames.Add(i);
        }
        return frames;
    }

    [Fact]
    public void HerEyesBlinkAndHerLipsSmileOnlyOnTheHairStylePage()
    {
        Animator eye = Get<Animator>("Eye"), lips = Get<Animator>("Lips");
        // Before a girl is picked, the eye never blinks.
        Assert.Empty(FramesWith(eye, "BlinkAnim", 8));

        Do("tap Play", "tap Blair");
        List<int> blinks = FramesWith(eye, "BlinkAnim", 22);
        Assert.True(blinks.Count >= 3);
        // Successive recorded frames must be 420 frames apart, give or take one, which is seven
        // seconds at 60 frames per second. The flag is therefore expected on a single frame per
        // blink, and 22 seconds leaves room for at least three blinks.
        for (int i = 1; i < blinks.Count; i++) Assert.Equal(7 * 60, blinks[i] - blinks[i - 1], 1.0);

        List<int> smiles = FramesWith(lips, "Smile", 23);
        // This is the first frame where Smile turns on. Frame 0 is skipped because the state
        // before it was not sampled.
        int start = smiles.First(f => f > 0 && !smiles.Contains(f - 1));
        // Counts how long the smile stays on from there, capped at 200 frames. 119 to 121 frames
        // is about two seconds.
        int held = Enumerable.Range(start, 200).TakeWhile(smiles.Contains).Count();
        Assert.InRange(held, 119, 121);

        // Back and Escape return to the main menu. The 2.1 s wait lets a smile already running end
        // before checking that none starts off the HairStyle page.
        Do("tap Back", "key Escape", "wait 2.1");
        Assert.Equal("MainMenu", UIController.instance.currentVisiblePage);
        Assert.Empty(FramesWith(lips, "Smile", 21));
    }
}
