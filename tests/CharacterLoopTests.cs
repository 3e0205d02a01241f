/*
 * Gives a playskele, a tyrantani and an undeadsimple object each a looping Animation of one-second
 * clips. Over the frames it checks that each script keeps its idle clip running while the eater
 * blends from Eat toward Sit.
 */
using UnityEngine;
using Xunit;

// Character loops (playskele, tyrantani, undeadsimple).
public class CharacterLoopTests : Scene
{
    /// <summary>
    /// Adds the Animation beside a new T component and registers each clip under its own name.
    /// </summary>
    static Animation Clips<T>(string name, params string[] clips) where T : Component
    {
        var a = Make<T>(name).gameObject.AddComponent<Animation>();
        a.wrapMode = WrapMode.Loop;
        foreach (var c in clips) a.AddClip(new AnimationClip(c, 1), c);
        return a;
    }

    [Fact]
    public void IdlesLoopAndTheEaterBlendsEatAndSit()
    {
        var skel = Clips<playskele>("skel", "waitingforbattle", "hit");
        var tyrant = Clips<tyrantani>("tyrant", "idle", "walk");
        // Uses Default wrap and a playing walk clip, so the idle check shows that the script
        // switched the tyrant within two frames.
        tyrant.wrapMode = WrapMode.Default;
        tyrant.Play("walk");
        var eater = Clips<undeadsimple>("eater", "Eat", "Sit");
        eater.gameObject.GetComponent<undeadsimple>().switcherV = 3;
        Host.Frames(2);
        Assert.True(skel.IsPlaying("waitingforbattle") && tyrant.IsPlaying("idle") && !tyrant.IsPlaying("walk"));
        Assert.True(eater["Eat"].weight > 0 && !eater.IsPlaying("Sit"));
        Assert.Equal(4.5f, eater["Sit"].speed);

        // Another clip started on the skeleton gives way next frame.
        skel.Play("hit");
        Host.Frames(60);
        Assert.True(skel.IsPlaying("waitingforbattle") && !skel.IsPlaying("hit"));
        Assert.True(tyrant.IsPlaying("idle"));
        Assert.True(eater["Sit"].weight > eater["Eat"].weight);
        Assert.Empty(Host.errors);
    }
}
