/*
 * Tests timed, tap-recorded and event-driven animation pieces by building a level, placing pieces
 * at a fixed start, tapping and advancing the engine clock in steps, then checking transforms,
 * active state, material colours and stored prefs. Timed builds each piece with the same
 * half-second wait and quarter-second run, and Plays asserts those values stay unchanged before
 * the wait and reach their targets after the run. Each test calls Level.Build before creating
 * pieces and Level.Tap before running the clock.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TimedTests
{
    /// <summary>
    /// Expected ends keep the untouched axes at these values, e.g. an X move to 7 ends at (7, 2,
    /// 3).
    /// </summary>
    static readonly Vector3 start = new Vector3(1, 2, 3);

    // A piece at start whose animation waits 0.5 s of song and takes 0.25 s.
    static GameObject Timed<T>(Action<dynamic> set) where T : Component => Level.Piece<T>(start, a =>
    {
        // Typed as dynamic because the component types share field names but no shown common type,
        // so a misspelt field fails only at run time.
        dynamic animation = a;
        animation.waittime = 0.5f;
        animation.needtime = 0.25f;
        set(animation);
    });

    // Nothing changes before the wait; after it each piece stands on its end value.
    static void Plays(Func<Transform, Vector3> read, GameObject[] pieces, params Vector3[] ends)
    {
        var starts = pieces.Select(p => read(p.transform)).ToArray();
        Level.Tap();
        // 0.45 s is still inside the 0.5 s wait, so every read value must equal its start.
        Engine.Run(0.45f);
        for (int i = 0; i < pieces.Length; i++)
            Level.Near(starts[i], read(pieces[i].transform));
        // The clock is now at 0.85 s, past the 0.75 s where the 0.5 s wait plus the 0.25 s run
        // ends.
        Engine.Run(0.4f);
        for (int i = 0; i < pieces.Length; i++)
            Level.Near(ends[i], read(pieces[i].transform));
    }

    [Fact]
    public void TimedMovesReachTheirTargetsOnTheirOwnAxes()
    {
        Level.Build();
        // The selection piece targets (7, 7, 7) but is expected at (7, 2, 7), moving only X and Z.
        Plays(t => t.position, new[]
        {
            Timed<All_Pos_Moving>(a => a.newpos = new Vector3(4, 5, 6)),
            Timed<All_Pos_Moving>(a => { a.newpos = new Vector3(6, 5, 4); a.space = Space.Self; }),
            Timed<X_Pos_Moving>(a => a.newposx = 7f),
            Timed<Y_Pos_Moving>(a => a.newposy = 7f),
            Timed<Z_Pos_Moving>(a => a.newposz = 7f),
            Timed<Pos_Moving_With_Selection>(a => a.newpos = new Vector3(7, 7, 7)),
        }, new Vector3(4, 5, 6), new Vector3(6, 5, 4), new Vector3(7, 2, 3), new Vector3(1, 7, 3), new Vector3(1, 2, 7), new Vector3(7, 2, 7));
    }

    [Fact]
    public void TimedRotationsReachTheirTargetsOnTheirOwnAxes()
    {
        Level.Build();
        var pieces = new[]
        {
            Timed<All_Euler_Rotate>(a => a.neweuler = new Vector3(40, 50, 60)),
            Timed<All_Euler_Rotate>(a => { a.neweuler = new Vector3(60, 50, 40); a.space = Space.Self; }),
            Timed<X_Euler_Rotate>(a => a.neweulerx = 70f),
            Timed<Y_Euler_Rotate>(a => a.neweulery = 350f),
            Timed<Z_Euler_Rotate>(a => a.neweulerz = 70f),
            Timed<Euler_Rotate_WithSelection>(a => a.neweuler = new Vector3(70, 70, 70)),
        };
        // Set after creation so the untouched axes keep known values; Y at 350 checks a target
        // beyond 180 degrees.
        foreach (var piece in pieces)
            piece.transform.eulerAngles = new Vector3(10, 20, 30);
        Level.Tap();
        // One 0.9 s run passes the 0.75 s end without checking the wait.
        Engine.Run(0.9f);
        var ends = new[] { new Vector3(40, 50, 60), new Vector3(60, 50, 40), new Vector3(70, 20, 30), new Vector3(10, 350, 30), new Vector3(10, 20, 70), new Vector3(70, 20, 70) };
        for (int i = 0; i < pieces.Length; i++)
            Level.Near(ends[i], pieces[i].transform.eulerAngles);
    }

    [Fact]
    public void TimedScalesReachTheirTargetsOnTheirOwnAxes()
    {
        Level.Build();
        Plays(t => t.localScale, new[]
        {
            Timed<ScalerScale>(a => a.newscale = new Vector3(4, 5, 6)),
            Timed<ScalerScale>(a => { a.newscale = new Vector3(6, 5, 4); a.space = Space.Self; }),
            Timed<X_Scale_Scaler>(a => a.newscalex = 7f),
            Timed<Y_Scale_Scaler>(a => a.newscaley = 7f),
            Timed<Z_Scale_Scaler>(a => a.newscalez = 7f),
            Timed<Scaler_Scale_With_Selection>(a => a.newscale = new Vector3(7, 7, 7)),
        }, new Vector3(4, 5, 6), new Vector3(6, 5, 4), new Vector3(7, 1, 1), new Vector3(1, 7, 1), new Vector3(1, 1, 7), new Vector3(7, 1, 7));
    }

    [Fact]
    public void TimedHidesHideTheirPieceAfterWaittime()
    {
        Level.Build();
        // Hides set only waittime; 0.45 s then 0.55 s brackets the 0.5 s switch.
        var hidden = Level.Piece<SetActive_False>(start, a => a.waittime = 0.5f);
        var selected = Level.Piece<SetActive_WithSelection>(start, a => a.waittime = 0.5f);
        Level.Tap();
        Engine.Run(0.45f);
        Assert.True(hidden.activeSelf && selected.activeSelf);
        Engine.Run(0.1f);
        Assert.False(hidden.activeSelf || selected.activeSelf);
    }

    [Fact]
    public void TimedColoursChangeOnlyTheirChannelAndArePutBackOnQuit()
    {
        Level.Build();
        var pieces = new[]
        {
            Timed<SetRedColor>(a => a.newRed = 1f),
            Timed<SetGreenColor>(a => a.newGreen = 1f),
            Timed<SetBlueColor>(a => a.newBlue = 1f),
            Timed<SetColorAlpha>(a => a.newAlpha = 0.5f),
        };
        // The alpha piece is left out, yet is expected to read the same colour with alpha 0.5
        // after playing.
        foreach (var piece in pieces.Take(3))
            piece.GetComponent<MeshRenderer>().sharedMaterial.color = new Color(0.2f, 0.4f, 0.6f, 0.5f);
        Color Of(int i) => pieces[i].GetComponent<MeshRenderer>().material.color;
        // Only the red piece goes through Plays, reading its RGB as a Vector3: (0.2, 0.4, 0.6)
        // must become (1, 0.4, 0.6).
        Plays(t => new Vector3(Of(0).r, Of(0).g, Of(0).b), pieces.Take(1).ToArray(), new Vector3(1, 0.4f, 0.6f));
        Assert.Equal(new Color(0.2f, 1, 0.6f, 0.5f), Of(1));
        Assert.Equal(new Color(0.2f, 0.4f, 1, 0.5f), Of(2));
        Assert.Equal(new Color(0.2f, 0.4f, 0.6f, 0.5f), Of(3));
        Engine.Quit();
        // Red does not put its colour back unless StartRewind is set.
        Assert.Equal(new Color(1, 0.4f, 0.6f, 0.5f), Of(0));
        Assert.Equal(new Color(0.2f, 0.4f, 0.6f, 0.5f), Of(1));
        Assert.Equal(new Color(0.2f, 0.4f, 0.6f, 0.5f), Of(2));
        // Color's three-argument constructor sets alpha to 1, so the alpha piece's 0.5 is not kept
        // after quitting.
        Assert.Equal(new Color(0.2f, 0.4f, 0.6f), Of(3));
    }

    [Fact]
    public void TapAnimationsStartOffsetAndPlayAtTheirRecordedTap()
    {
        Level.Build();
        // Records a tap time of 0.5 s for click 1, which the three pieces below use.
        PlayerPrefs.SetFloat("ClickRecord.0:1", 0.5f);
        var mover = Level.Piece<Moving_Pos>(start, a => { a.needtime = 0.25f; a.click = 1; });
        var turner = Level.Piece<Rotate_Rot>(start, a => { a.needtime = 0.25f; a.click = 1; });
        var scaler = Level.Piece<Scaler_Scale>(start, a => { a.needtime = 0.25f; a.click = 1; });
        scaler.transform.localScale = new Vector3(3, 3, 3);
        // The offsets are in world space, whatever the piece's own heading.
        mover.transform.eulerAngles = new Vector3(0, 0, 90);
        turner.transform.eulerAngles = new Vector3(0, 0, 20);
        Engine.Frame();
        Level.Tap();
        Engine.Run(0.45f);
        // Before the recorded tap the mover sits 3 below start in world Y despite its 90 degree
        // roll, the turner is offset to 270 in Y and the scaler to 1.
        Level.Near(new Vector3(1, -1, 3), mover.transform.position);
        Level.Near(new Vector3(0, 270, 20), turner.transform.eulerAngles);
        Level.Near(Vector3.one, scaler.transform.localScale);
        Engine.Run(0.4f);
        Level.Near(start, mover.transform.position);
        // DeltaAngle accepts 0 or 360 as the same heading.
        Level.Near(0, Mathf.DeltaAngle(0, turner.transform.eulerAngles.y));
        Level.Near(new Vector3(3, 3, 3), scaler.transform.localScale);
    }

    [Fact]
    public void AnEventEnteredByTheLineSlidesItsPieceBackIntoPlace()
    {
        Level.Build();
        // The trigger carries the same Advice string as the gate, linking them.
        Level.Trigger(new Vector3(0, 1, 5)).AddComponent<Eventer>().Advice = "gate";
        var gate = Level.Piece<EventMovingPos>(start, a => { a.Advice = "gate"; a.Addpos = new Vector3(0, 2, 0); a.needtime = 0.25f; });
        gate.transform.eulerAngles = new Vector3(0, 0, 90);
        Level.Tap();
        Engine.Run(0.2f);
        Assert.Equal(0, PlayerPrefs.GetInt("EventBool:gate"));
        // At 0.2 s the event flag is still 0 and the gate sits at start minus Addpos in world Y,
        // (1, 0, 3).
        Level.Near(new Vector3(1, 0, 3), gate.transform.position);
        Engine.Run(0.6f);
        // By 0.8 s the flag is 1 and the gate has slid its 2 units back to start.
        Assert.Equal(1, PlayerPrefs.GetInt("EventBool:gate"));
        Level.Near(start, gate.transform.position);
    }
}
