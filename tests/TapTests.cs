/*
 * Checks the recording and replay of taps. Record plays a level whose ClickRecorder saves each tap
 * after the start as a song time, in PlayerPrefs under ClickRecord.0:n and as lines of a file, and
 * a later Build with keepPrefs reads them back. AutoClicker turns the line at those times and,
 * with Building on, leaves block and guide pieces, while BriefAnimation plays briefs at stored
 * times.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TapTests
{
    // Plays a level that records its taps, tapping at each song time given after the start.
    static string Record(params float[] times)
    {
        string file = Path.GetTempFileName();
        Level.Build(go =>
        {
            var recorder = go.AddComponent<ClickRecorder>();
            recorder.SaveClicking = true;
            recorder.SaveFile = file;
        });
        Level.Tap();
        foreach (float time in times)
        {
            // Each wait is the given song time minus the song time already reached, so taps land
            // at absolute times, not gaps.
            Engine.Run(time - FindLine().start_audio.time);
            Level.Tap();
        }
        Engine.Run(0.5f);
        Engine.Quit();
        return file;
    }

    static MainLine FindLine() => Object.FindObjectOfType<MainLine>();

    [Fact]
    public void ClickRecorderSavesEachTapAfterTheStartFromKeyZero()
    {
        string file = Record(0.5f, 1.25f);
        // keepPrefs keeps the PlayerPrefs file Record's play used; otherwise Build points
        // PlayerPrefs at a new temporary file.
        Level.Build(keepPrefs: true);
        Level.Near(0.5f, PlayerPrefs.GetFloat("ClickRecord.0:0"), 0.02f);
        Level.Near(1.25f, PlayerPrefs.GetFloat("ClickRecord.0:1"), 0.02f);
        Assert.Equal(0, PlayerPrefs.GetFloat("ClickRecord.0:2"));
        var lines = File.ReadAllLines(file);
        Assert.Equal(2, lines.Length);
        Assert.StartsWith("0 : 0.5", lines[0]);
        Assert.StartsWith("1 : 1.2", lines[1]);
    }

    [Fact]
    public void AutoClickerReplaysTheRecordedTapsOfAnEarlierPlay()
    {
        Record(0.5f, 1.25f);
        var line = Level.Build(go => go.AddComponent<AutoClicker>().UsingTimeAutoPlay = true, keepPrefs: true);
        Level.Tap();
        var turns = new System.Collections.Generic.List<float>();
        var heading = line.NowForward;
        // 120 frames is 2 s of song, past both recorded taps; a turn is counted on each frame
        // where NowForward changes.
        for (int i = 0; i < 120; i++)
        {
            Engine.Frame();
            if (line.NowForward != heading)
                turns.Add(line.start_audio.time);
            heading = line.NowForward;
        }
        Assert.Equal(2, turns.Count);
        // Each turn may come up to 0.11 s before its recorded time, never after it.
        Assert.InRange(turns[0], 0.39f, 0.5f);
        Assert.InRange(turns[1], 1.14f, 1.25f);
    }

    [Fact]
    public void AutoClickerBuildsGuidePiecesThatGoAtTheirTap()
    {
        var block = Level.Piece("Block", Vector3.zero, prefab: true);
        block.transform.localScale = new Vector3(1, 0.1f, 0.5f);
        var guide = Level.Piece("Guide", Vector3.zero, prefab: true);
        guide.AddComponent<TaperLineDestroy>();
        Level.Build(go =>
        {
            var recorder = go.AddComponent<ClickRecorder>();
            recorder.SaveClicking = true;
            recorder.SaveFile = "";
            var auto = go.AddComponent<AutoClicker>();
            auto.Building = true;
            auto.AutoBlock = block;
            auto.AutoLine = guide;
        });
        Level.Tap();
        Engine.Run(1);
        Level.Tap();
        // The guide lies along the finished tail piece, 0.03 wide, shortened by twice the block,
        // until its TaperLineDestroy starts and hides it.
        Level.Near(new Vector3(0.03f, 0.03f, 9.17f), Level.Named("Guide(Clone)")[0].transform.localScale, 0.01f);
        Engine.Run(3);
        Level.Tap();
        Engine.Quit();
        var blocks = Level.Named("Block(Clone)");
        var guides = Level.Named("Guide(Clone)");
        Assert.Equal(2, blocks.Length);
        // The first block sits at the first turn, 10.17 along z; 0.55 is the floor top of 0.5 plus
        // half the block's 0.1 height.
        Level.Near(new Vector3(0, 0.55f, 10.17f), blocks[0].transform.position, 0.01f);
        Assert.Equal(new[] { 0, 1 }, new[] { guides[0].GetComponent<TaperLineDestroy>().ID, guides[1].GetComponent<TaperLineDestroy>().ID });
        // The first guide is at the middle of the first piece, 10.17 / 2 = 5.08; the second lies
        // along the turned piece.
        Level.Near(new Vector3(0, 0.55f, 5.08f), guides[0].transform.position, 0.01f);
        Level.Near(new Vector3(0, 90, 0), guides[1].transform.eulerAngles, 0.01f);
        var places = new[] { guides[0].transform.position, guides[1].transform.position };

        // Replay uses the prefs kept from the recorded play, with guides placed by hand where the
        // built ones were and given IDs 0 and 1.
        var line = Level.Build(go => go.AddComponent<AutoClicker>().UsingTimeAutoPlay = true, keepPrefs: true);
        var first = Object.Instantiate(guide, places[0], Quaternion.identity);
        var second = Object.Instantiate(guide, places[1], Quaternion.Euler(0, 90, 0));
        first.GetComponent<TaperLineDestroy>().ID = 0;
        second.GetComponent<TaperLineDestroy>().ID = 1;
        Level.Tap();
        Engine.Frame();
        Assert.Equal(Vector3.one, first.transform.localScale);
        // Only the guide for the next tap is at full scale; the other waits at zero.
        Assert.Equal(Vector3.zero, second.transform.localScale);
        Engine.Run(0.8f);
        Assert.True(first);
        // The first recorded tap came about 1.02 s after the start, so the first guide goes
        // between 0.8 and 1.1 s and the second then grows to full scale.
        Engine.Run(0.3f);
        Assert.False(first);
        Assert.Equal(Vector3.one, second.transform.localScale);
        // The second tap came 3 s later, near 4.03, so the second guide goes between 3.8 and 4.1
        // s.
        Engine.Run(2.7f);
        Assert.True(second);
        Engine.Run(0.3f);
        Assert.False(second);
    }

    [Fact]
    public void BriefAnimationPlaysEachBriefAtItsRecordedTap()
    {
        var line = Level.Build();
        PlayerPrefs.SetFloat("ClickRecord.0:0", 0.5f);
        PlayerPrefs.SetFloat("ClickRecord.0:1", 1.5f);
        PlayerPrefs.SetFloat("ClickRecord.0:2", 2.5f);
        var riser = Level.Piece("Riser", new Vector3(3, 1, 5));
        var turner = Level.Piece("Turner", new Vector3(-3, 1, 5));
        var scaled = Level.Piece("Scaled", new Vector3(-3, 1, 9));
        scaled.transform.localScale = new Vector3(1, 3, 4);
        new GameObject("Briefs").AddComponent<BriefAnimation>().animations = new[]
        {
            new Animations { Obj = riser, Brief = "MoveY 3 0.5" },
            new Animations { Obj = turner, Brief = "RotY 90 0.5" },
            new Animations { Obj = scaled, Brief = "Scale 2 0.5" },
        };
        Level.Tap();
        // Seeded taps at 0.5, 1.5 and 2.5 s play the three briefs in order; at 0.4 s the riser has
        // not moved.
        Engine.Run(0.4f);
        Level.Near(1, riser.transform.position.y);
        Engine.Run(0.8f);
        // Without +, arguments are targets: MoveY 3 ends at y 3, not 1 + 3.
        Level.Near(new Vector3(3, 3, 5), riser.transform.position);
        Level.Near(Vector3.zero, turner.transform.eulerAngles);
        Engine.Run(1);
        Level.Near(new Vector3(0, 90, 0), turner.transform.eulerAngles);
        Level.Near(new Vector3(1, 3, 4), scaled.transform.localScale);
        Engine.Run(1);
        // Scale 2 changes only the x of (1, 3, 4).
        Level.Near(new Vector3(2, 3, 4), scaled.transform.localScale);
    }
}
