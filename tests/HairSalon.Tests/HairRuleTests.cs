/*
 * Pins the tools' numeric limits on Amy through the Styling helpers: the shortest cut, the razor's
 * root zone, the growth cap, and the Surprise flag raised once when 20 of the 30 strands are
 * shaved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the styling tools rest on.</summary>
public class HairRuleTests : Styling
{
    [Fact]
    public void ACutLeavesAtLeastAStubAndTheRazorShavesOnlyNearTheRoot()
    {
        Pick("Scissor");
        Do("down " + Along(1, 0.1f), "up");
        // A cut 0.1 from the root would give 0.05, but the strand keeps a 0.12 stub.
        Assert.Equal(0.12f, Strand(1).localScale.y, 3);

        // At 0.5 along, the razor cuts instead of shaving and leaves 0.25, which is half the
        // distance.
        Do("tap HairRemover", "down " + Along(30, 0.5f), "up");
        Assert.True(Strand(30).GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(0.25f, Strand(30).localScale.y, 3);
        Do("wait 1.2", "down " + Along(30, 0.4f), "up");
        Assert.False(Strand(30).GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void GrowthStopsAtTwo()
    {
        Pick("HairGenerator");
        // From 1.98, one growth step of 0.09 would pass 2, so the scale is left unchanged.
        Strand(15).localScale = new Vector3(1, 1.98f, 1);
        Do("down " + Along(15, 0.05f), "wait 0.2", "up");
        Assert.Equal(1.98f, Strand(15).localScale.y, 3);
    }

    static void Shave(int n)
    {
        Strand(n).GetComponent<Hair>().removeHair(Strand(n).position);
        Engine.Frame();
    }

    [Fact]
    public void SurpriseComesOnceWhenAllButTenStrandsAreShaved()
    {
        Animator eye = Get<Animator>("Eye");
        Pick("HairRemover");
        for (int n = 1; n <= 19; n++) Shave(n);
        Assert.False(eye.GetBool("Surprise"));
        Shave(20);
        Assert.True(eye.GetBool("Surprise"));
        // Surprise holds for about three seconds: it is still set at 2.9 s and cleared by 3.1 s.
        Do("wait 2.9");
        Assert.True(eye.GetBool("Surprise"));
        Do("wait 0.2");
        Assert.False(eye.GetBool("Surprise"));
        Shave(21);
        Do("wait 0.1");
        Assert.False(eye.GetBool("Surprise"));

        // Choosing Amy again resets the count, and the 3.1 s wait clears her startup surprise
        // first.
        Do("tap Back", "tap Amy", "wait 3.1", "tap HairRemover");
        for (int n = 1; n <= 20; n++) Shave(n);
        Assert.True(eye.GetBool("Surprise"));
    }
}
