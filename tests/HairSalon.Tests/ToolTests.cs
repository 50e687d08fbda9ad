/*
 * Exercises each styling tool on Amy after her startup surprise. Styling supplies helpers that
 * HairRuleTests also uses. Pick walks to the HairStyle page and picks a tool. Along turns a
 * distance along a strand into the "X Y" text that pointer commands take. Direction and AngleTo
 * turn a strand's rotation and a pointer position into comparable degrees. Playing inspects the
 * controller's audio sources, and Falling gathers cloned pieces. Across the tests, a strand's
 * scale is half its length, so a cut at distance d leaves scale d / 2.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The styling tools, played on Amy once her startup surprise (3 s) is over.</summary>
public abstract class Styling : Play
{
    protected static void Pick(string tool)
    {
        Do("tap Play", "tap Amy", "wait 3", "tap " + tool);
    }

    protected static Transform Strand(int n)
    {
        return GameObject.Find("Hair" + n).transform;
    }

    /// <summary>"X Y" of the point that far along the strand from its root.</summary>
    protected static string Along(int n, float distance)
    {
        // The strand's length runs along its local y axis, so (0, distance, 0) is rotated by the
        // strand and added to the root. For example, an upright strand rooted at (1, 2) gives "1
        // 2.5" for 0.5.
        Vector3 p = Strand(n).position + Strand(n).rotation * new Vector3(0, distance, 0);
        return string.Format(CultureInfo.InvariantCulture, "{0} {1}", p.x, p.y);
    }

    /// <summary>The direction, in degrees, that the strand's length runs from its root.</summary>
    protected static float Direction(Transform strand)
    {
        // The z angle is measured from local y, and adding 90 moves it to the x-axis convention of
        // Atan2. For example, z 0 gives 90 and z 90 gives 180.
        return (strand.eulerAngles.z + 90) % 360;
    }

    protected static float AngleTo(Vector3 from, float x, float y)
    {
        float a = Mathf.Atan2(y - from.y, x - from.x) * Mathf.Rad2Deg;
        // Atan2 spans -180 to 180, and negative results are shifted so that -90 becomes 270,
        // matching Direction's 0 to 360 range.
        return a < 0 ? a + 360 : a;
    }

    protected static bool Playing(string clip)
    {
        // The controller can hold several sources, and this is true only if one with that clip
        // name is playing.
        return GameObject.Find("HairController").GetComponents<AudioSource>().Any(s => s.clip.name == clip && s.isPlaying);
    }

    protected static Transform[] Falling(string name)
    {
        // Pieces are matched by their clone name among root objects, such as
        // FallingHairStraight(Clone).
        return Engine.Roots.Where(g => g.name == name + "(Clone)").Select(g => g.transform).ToArray();
    }

}

public class ToolTests : Styling
{
    [Fact]
    public void TheDrierBlowsEveryStrandAwayFromThePointerInsideThePlayArea()
    {
        Pick("Drier");
        // The pointer at 2 0 lies inside the play area, so all 30 strands turn away from it and
        // take a blown straight sprite.
        Do("down 2 0", "wait 0.5");
        for (int n = 1; n <= 30; n++)
        {
            Assert.Equal(AngleTo(new Vector3(2, 0), Strand(n).position.x, Strand(n).position.y), Direction(Strand(n)), 1);
            Assert.StartsWith("HairStraight_", Strand(n).GetComponent<SpriteRenderer>().sprite.texture.name);
        }
        Assert.True(Get<Animator>("Eye").GetBool("DrierBlink"));
        Assert.True(Playing("HairDryer"));

        Do("up");
        Assert.False(Get<Animator>("Eye").GetBool("DrierBlink"));
        Assert.False(Playing("HairDryer"));
        Assert.False(Strand(1).GetComponent<HairAnimation>().playAnim);

        float before = Strand(1).eulerAngles.z;
        // A press at 6 0 falls outside the play area and leaves strand 1's angle untouched.
        Do("down 6 0", "wait 0.2", "up");
        Assert.Equal(before, Strand(1).eulerAngles.z);
    }

    [Fact]
    public void TheScissorCutsWhereItCrossesAndThePieceFallsAway()
    {
        Pick("Scissor");
        string cut = Along(1, 1);
        Do("down " + cut);
        // Amy's first strand starts at 1.4, so cutting at distance 1 leaves 0.5, and the fallen
        // piece carries the remaining 0.9. That is how the piece is picked out.
        Assert.Equal(0.5f, Strand(1).localScale.y, 3);
        Assert.True(Playing("Scissor"));
        Transform piece = Falling("FallingHairStraight").First(p => p.localScale.y > 0.89f && p.localScale.y < 0.91f);

        Vector3 at = piece.position;
        // A second cut within a second does nothing, and meanwhile the piece stays near where it
        // broke off, still roughly aligned with the strand.
        Do("up", "down " + Along(1, 0.6f), "up");
        Assert.Equal(0.5f, Strand(1).localScale.y, 3);
        Assert.InRange(piece.eulerAngles.z - Strand(1).eulerAngles.z, -15, 15);
        Assert.InRange(piece.position.x - at.x, -0.1f, 0.1f);
        Assert.InRange(piece.position.y - at.y, -0.14f, 0.1f);

        // After 1.1 s the scissor works again: 0.6 along gives 0.3. Twenty seconds after the cut,
        // every piece has been removed.
        Do("wait 1.1", "down " + Along(1, 0.6f), "up");
        Assert.Equal(0.3f, Strand(1).localScale.y, 3);
        Do("wait 2");
        Assert.True(piece.position.y < at.y - 1);
        Do("wait 18");
        Assert.Empty(Falling("FallingHairStraight"));
    }

    [Fact]
    public void TheRazorShavesNearTheRootAndCutsFartherOut()
    {
        Pick("HairRemover");
        Do("down " + Along(1, 0.3f));
        Assert.True(Playing("Razor"));
        // At 0.3 from the root, the razor hides the strand, shrinks it to 0.1 and drops a piece.
        // The controller's removal count must equal the number of hidden strands.
        Assert.False(Strand(1).GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(0.1f, Strand(1).localScale.y, 3);
        Assert.NotEmpty(Falling("FallingHairStraight"));
        Assert.Equal(Enumerable.Range(1, 30).Count(n => !Strand(n).GetComponent<SpriteRenderer>().enabled), HairController.main.NumberOfRemoveHair);
        Do("up");
        Assert.False(Playing("Razor"));

        // Distance 1 on strand 30 lies beyond the shaving zone, so the razor cuts to 0.5 and the
        // strand stays visible.
        Do("down " + Along(30, 1), "up");
        Assert.Equal(0.5f, Strand(30).localScale.y, 3);
        Assert.True(Strand(30).GetComponent<SpriteRenderer>().enabled);

        Do("tap Scissor", "down " + Along(1, 0.05f), "up", "tap HairGenerator", "down " + Along(1, 0.05f), "wait 0.3", "up");
        Assert.True(Strand(1).GetComponent<SpriteRenderer>().enabled);
        // Once regrown and visible, strand 1 is cut again: 0.3 along gives 0.15.
        Do("tap Scissor", "wait 1", "down " + Along(1, 0.3f), "up");
        Assert.Equal(0.15f, Strand(1).localScale.y, 3);
    }

    [Fact]
    public void TheCombTurnsOnlyTheStrandItStartedOn()
    {
        Pick("Comb");
        // The comb grabs strand 1 at distance 1 and turns it toward the moved pointer.
        Do("down " + Along(1, 1), "move 3 1.3");
        Assert.Equal(AngleTo(Strand(1).position, 3, 1.3f), Direction(Strand(1)), 1);
        Do("up");

        float[] before = Enumerable.Range(1, 30).Select(n => Strand(n).eulerAngles.z).ToArray();
        // A drag that starts on no strand turns none of them.
        Do("down 3 -2", "move -3 -1", "up");
        Assert.Equal(before, Enumerable.Range(1, 30).Select(n => Strand(n).eulerAngles.z));
    }

    [Fact]
    public void TheHairGeneratorGrowsWhatItTouchesAndBringsBackShavedStrands()
    {
        Pick("HairRemover");
        Do("down " + Along(15, 0.3f), "up", "tap HairGenerator");
        Assert.False(Strand(15).GetComponent<SpriteRenderer>().enabled);

        Do("down " + Along(15, 0.05f), "wait 0.1");
        // While the tool is pressed, it sits about 0.05 from the root, and the shaved strand
        // reappears.
        Assert.InRange((GameObject.Find("DrawingTool").transform.position - Strand(15).position).magnitude, 0.04f, 0.06f);
        Assert.True(Strand(15).GetComponent<SpriteRenderer>().enabled);
        float grown = Strand(15).localScale.y;
        Do("wait 0.05");
        // Growth adds 0.09 per 0.05 s, which is three frames at 60 per second.
        Assert.Equal(grown + 0.09f, Strand(15).localScale.y, 3);
        Do("up");
        Assert.Equal(new Vector3(10, 10, 1), GameObject.Find("DrawingTool").transform.position);
    }

    [Fact]
    public void TheColourPanelPicksAColourThatTheToolPaints()
    {
        Pick("HairColor");
        Assert.True(Active("ColorPanelRoot"));
        Assert.Equal(Enumerable.Range(1, 8).Select(i => "Color_" + i),
            Get<PanelController>("ColorPanel").allDynamicImageHolders.Select(h => h.sprite.texture.name));
        Do("tap Color_3");
        Assert.False(Active("ColorPanelRoot"));

        Do("down " + Along(15, 0.5f), "wait 0.1", "up");
        // Color_3 maps to index 2 of hairColors, and pieces cut from the dyed strand keep that
        // colour.
        Assert.Equal(HairController.main.hairColors[2], Strand(15).GetComponent<SpriteRenderer>().color);

        Do("tap Scissor", "down " + Along(15, 0.5f), "up", "wait 0.1");
        Transform[] pieces = Falling("FallingHairStraight");
        Assert.NotEmpty(pieces);
        Assert.All(pieces, p => Assert.Equal(HairController.main.hairColors[2], p.GetComponent<SpriteRenderer>().color));
    }

    [Fact]
    public void CurledAndStraightenedStrandsDropAndBlowInTheirOwnStyle()
    {
        Pick("HairCurler");
        Do("down " + Along(15, 0.5f), "wait 0.1", "up");
        // The curler sets the HairCurl sprite. Afterwards, the drier uses curl variants and cut
        // pieces spawn as FallingHairCurl.
        Assert.Equal("HairCurl", Strand(15).GetComponent<SpriteRenderer>().sprite.texture.name);
        Do("tap Drier", "down 0 -2", "wait 0.2");
        Assert.StartsWith("HairCurl_", Strand(15).GetComponent<SpriteRenderer>().sprite.texture.name);
        Do("up", "tap Scissor", "down " + Along(15, 1), "up");
        Assert.NotEmpty(Falling("FallingHairCurl"));

        // The straightener puts the HairStraight sprite back.
        Do("tap HairStraightner", "down " + Along(15, 0.3f), "wait 0.1", "up");
        Assert.Equal("HairStraight", Strand(15).GetComponent<SpriteRenderer>().sprite.texture.name);
    }
}
