/*
 * Checks two animation tools against recorded taps. Brief strings play on the taps stored under
 * ClickRecord.0:n, and the "+" form first puts its piece back by its own arguments so that it ends
 * where the scene placed it. AnimationRewind puts moved, turned, scaled and hidden pieces back as
 * they started and stops animations still running; once line.start is cleared, a new tap plays
 * them all again.
 */
using UnityEngine;
using Xunit;

public class AnimationTests
{
    [Fact]
    public void PlusBriefsStartUndoneByTheirOwnArgumentsAndEndWherePlaced()
    {
        Level.Build();
        // Seeded tap times of 0.5 and 1 s; each brief plays at the tap of its own index, so the
        // riser goes first and the turner second.
        PlayerPrefs.SetFloat("ClickRecord.0:0", 0.5f);
        PlayerPrefs.SetFloat("ClickRecord.0:1", 1f);
        var riser = Level.Piece("Riser", new Vector3(3, 1, 5));
        var turner = Level.Piece("Turner", new Vector3(-3, 1, 5));
        // The undo is in world space, whatever the piece's own heading.
        riser.transform.eulerAngles = new Vector3(0, 0, 90);
        turner.transform.eulerAngles = new Vector3(0, 30, 20);
        new GameObject("Briefs").AddComponent<BriefAnimation>().animations = new[]
        {
            new Animations { Obj = riser, Brief = "MoveY+ 2 0.25" },
            new Animations { Obj = turner, Brief = "RotY+ 90 0.25" },
        };
        Engine.Frame();
        // One frame is enough for the undo: 1 - 2 puts the riser at y -1, and 30 - 90 wraps to
        // 300; the riser's 90 about z does not turn its move onto x.
        Level.Near(new Vector3(3, -1, 5), riser.transform.position);
        Level.Near(new Vector3(0, 300, 20), turner.transform.eulerAngles);
        Level.Tap();
        Engine.Run(1.5f);
        Level.Near(new Vector3(3, 1, 5), riser.transform.position);
        Level.Near(new Vector3(0, 30, 20), turner.transform.eulerAngles);
    }

    [Fact]
    public void RewindPutsPiecesBackAsTheyStartedAndLetsThemPlayAgain()
    {
        var line = Level.Build();
        // The later Z_Pos_Moving runs from 0.4 to 0.5 s, after the first move has ended at 0.4, so
        // its z of 8 replaces the 6.
        var moved = Level.Piece<All_Pos_Moving>(new Vector3(1, 1, 5), a => { a.newpos = new Vector3(4, 2, 6); a.waittime = 0.2f; a.needtime = 0.2f; });
        var later = moved.AddComponent<Z_Pos_Moving>();
        later.newposz = 8; later.waittime = 0.4f; later.needtime = 0.1f;
        var turned = Level.Piece<Euler_Rotate_WithSelection>(new Vector3(2, 1, 5), a => { a.neweuler = new Vector3(20, 45, 10); a.waittime = 0.2f; a.needtime = 0.2f; });
        turned.transform.eulerAngles = new Vector3(0, 30, 0);
        var scaled = Level.Piece<Scaler_Scale_With_Selection>(new Vector3(3, 1, 5), a => { a.newscale = new Vector3(3, 3, 3); a.waittime = 0.2f; a.needtime = 0.2f; });
        scaled.transform.localScale = new Vector3(1, 2, 1);
        var hidden = Level.Piece<SetActive_False>(new Vector3(4, 1, 5), a => a.waittime = 0.2f);
        // These two are still running when the rewind comes.
        var coloured = Level.Piece<SetGreenColor>(new Vector3(5, 1, 5), a => { a.newGreen = 1; a.waittime = 0.5f; a.needtime = 0.5f; });
        var selfScaled = Level.Piece<X_Scale_Scaler>(new Vector3(6, 1, 5), a => { a.space = Space.Self; a.newscalex = 5; a.waittime = 0.5f; a.needtime = 0.5f; });
        var rewind = new GameObject("Rewind").AddComponent<AnimationRewind>();
        Level.Tap();
        Engine.Run(0.6f);
        Level.Near(new Vector3(4, 2, 8), moved.transform.position);
        // Only x and z of neweuler are applied here, so the heading of 30 is kept; the scale
        // likewise keeps its y of 2.
        Level.Near(new Vector3(20, 30, 10), turned.transform.eulerAngles);
        Level.Near(new Vector3(3, 2, 3), scaled.transform.localScale);
        Assert.False(hidden.activeSelf);
        Assert.True(coloured.GetComponent<MeshRenderer>().material.color.g > 0.4f);
        Assert.True(selfScaled.transform.localScale.x > 1);

        rewind.Rewind();
        // Cleared so that the next tap starts the line again and the timed animations play from
        // their start.
        line.start = false;
        Level.Near(new Vector3(1, 1, 5), moved.transform.position);
        Level.Near(new Vector3(0, 30, 0), turned.transform.eulerAngles);
        Level.Near(new Vector3(1, 2, 1), scaled.transform.localScale);
        Assert.True(hidden.activeSelf);
        // Half a second would let the two animations cut off by the rewind finish had they gone
        // on; they stay at their start values instead.
        Engine.Run(0.5f);
        Level.Near(0.4f, coloured.GetComponent<MeshRenderer>().material.color.g);
        Level.Near(Vector3.one, selfScaled.transform.localScale);
        Level.Tap();
        Engine.Run(1.1f);
        Level.Near(new Vector3(4, 2, 8), moved.transform.position);
        Level.Near(new Vector3(20, 30, 10), turned.transform.eulerAngles);
        Assert.False(hidden.activeSelf);
        Level.Near(1, coloured.GetComponent<MeshRenderer>().material.color.g);
        Level.Near(new Vector3(5, 1, 1), selfScaled.transform.localScale);
    }
}
