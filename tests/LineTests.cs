/*
 * Plays the line through taps and trigger pieces and checks where it goes and what it leaves. Each
 * tap after the start adds a piece to Way and switches NowForward between headings 0 and 90, the
 * current piece stretching behind the line; Diamond and LineJump triggers act when the line runs
 * into them.
 */
using DancingLineAnimations;
using UnityEngine;
using Xunit;

public class LineTests
{
    [Fact]
    public void TapsStartTheLineAndTurnItBetweenTwoHeadings()
    {
        var line = Level.Build();
        // Before a tap the line stays where Build put it, resting on the floor.
        Engine.Run(0.5f);
        Assert.False(line.start);
        Level.Near(new Vector3(0, 1, 0), line.transform.position);

        Level.Tap();
        Assert.True(line.start);
        Assert.True(line.start_audio.isPlaying);
        Assert.Single(line.Way);
        Engine.Run(1);
        // 61 frames of 1/60 s, the run's 60 and the tap's one, at 10 a second give 10.17; the song
        // keeps pace within 0.2.
        Level.Near(10.17f, line.transform.position.z, 0.01f);
        Level.Near(line.start_audio.time * 10, line.transform.position.z, 0.2f);
        // The piece is stretched from where the line started to where it is now.
        Level.Near(new Vector3(1, 1, line.transform.position.z), line.LineBody.transform.localScale);
        Level.Near(line.transform.position.z / 2, line.LineBody.transform.position.z);

        Level.Tap();
        Level.Near(new Vector3(0, 90, 0), line.NowForward);
        Assert.Equal(2, line.Way.Count);
        float z = line.transform.position.z;
        Engine.Run(0.5f);
        // After the turn to 90 the line runs along +x with z fixed; the new piece starts at the
        // turn, so its length equals x.
        Level.Near(z, line.transform.position.z);
        Level.Near(5.17f, line.transform.position.x, 0.01f);
        Level.Near(line.transform.position.x, line.LineBody.transform.localScale.z, 0.01f);

        Level.Tap();
        Level.Near(Vector3.zero, line.NowForward);
        Level.Near(Vector3.zero, line.transform.eulerAngles);
        Assert.Equal(3, line.Way.Count);
    }

    [Fact]
    public void ADiamondTakenByTheLineIsShownAgainByARewind()
    {
        var line = Level.Build();
        var diamond = Level.Trigger(new Vector3(0, 1, 5));
        diamond.AddComponent<Diamond>();
        var rewind = new GameObject("Rewind").AddComponent<AnimationRewind>();
        Level.Tap();
        // The diamond at z 5 survives to about z 2.2 and is gone once the line reaches it, then
        // held in DLAnimations.Diamonds for the rewind.
        Engine.Run(0.2f);
        Assert.True(diamond.activeSelf);
        Engine.Run(0.5f);
        Assert.False(diamond.activeSelf);
        Assert.Contains(diamond.GetComponent<Diamond>(), DLAnimations.Diamonds);

        rewind.Rewind();
        Assert.True(diamond.activeSelf);
    }

    [Fact]
    public void JumpTesterTracesTheLineFromTheJumpUntilItLands()
    {
        var line = Level.Build();
        var jump = Level.Trigger(new Vector3(0, 1, 8));
        jump.AddComponent<LineJump>().Power = 5;
        var tester = jump.AddComponent<JumpTester>();
        tester.Tester = new GameObject("Tester");
        Level.Tap();
        // At 0.5 s the line is near z 5.2, short of the jump at 8, so nothing is traced yet.
        Engine.Run(0.5f);
        var trace = tester.Tester.GetComponent<LineRenderer>();
        Assert.Equal(0, trace.positionCount);

        float highest = 0;
        for (int i = 0; i < 60; i++)
        {
            Engine.Frame();
            highest = System.Math.Max(highest, line.transform.position.y);
        }
        // 5 up under gravity rises about 1.27 and stays up about 1.02 s; a tap in the air turns nothing.
        Assert.InRange(highest, 2.1f, 2.3f);
        Assert.True(trace.positionCount > 30);
        Assert.Equal(trace.GetPosition(trace.positionCount - 1), line.transform.position);
        Level.Tap();
        Level.Near(Vector3.zero, line.NowForward);

        Engine.Run(1);
        // Once back at y 1 the trace stops growing, and its last point is at landing height.
        Level.Near(1, line.transform.position.y);
        int traced = trace.positionCount;
        Engine.Run(0.5f);
        Assert.Equal(traced, trace.positionCount);
        Assert.True(trace.GetPosition(traced - 1).y < 1.1f);
    }
}
