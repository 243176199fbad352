/*
 * Drives the level tools through whole plays and checks what they leave in the scene. Roads and
 * Machine add a tool before MainLine, start the line with a tap and hand back what the tool made,
 * found by the "(Clone)" names Instantiate gives. Roads are checked against the finished tail
 * pieces in MainLine.Way, checkpoints against TestMachine's Testers, Positions and MusicTimes;
 * other tests cover a grid builder, a transporter ride and the parsing of animation strings.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelToolTests
{
    // A level whose RoadBuilder builds a road of width 2 under each finished tail piece.
    static GameObject[] Roads(int turns, Action<RoadBuilder> set)
    {
        var road = Level.Piece("Road", Vector3.zero, prefab: true);
        Level.Build(go =>
        {
            var builder = new GameObject("Builder").AddComponent<RoadBuilder>();
            builder.Roads = new[] { new BasicRoad { Road = road, width = 2 } };
            set(builder);
        });
        Level.Tap();
        // The first tap only starts the line; each later 1 s run and tap finishes one tail piece,
        // so turns taps give turns roads.
        for (int i = 0; i < turns; i++)
        {
            Engine.Run(1);
            Level.Tap();
        }
        return Level.Named("Road(Clone)");
    }

    [Fact]
    public void RoadBuilderBuildsARoadUnderEachFinishedPieceWithItsSettings()
    {
        var roads = Roads(4, builder =>
        {
            builder.Roads[0].Offest = new Vector3(0, 0, 1);
            builder.Roads[0].Tiling = new Vector3(1, 0.5f, 1);
            builder.Roads[0].REA = 10;
            builder.BesideCubeL = Level.Piece("Left", Vector3.zero, prefab: true);
            builder.BesideCubeR = Level.Piece("Right", Vector3.zero, prefab: true);
            builder.RepeatlyCut = 1;
        });
        var pieces = UnityEngine.Object.FindObjectOfType<MainLine>().Way.ToArray();
        Assert.Equal(4, roads.Length);
        // Offest moves the road along its own heading: +z on the first piece, +x on the second.
        Level.Near(pieces[0].transform.position + new Vector3(0, -1, 1), roads[0].transform.position);
        Level.Near(pieces[1].transform.position + new Vector3(1, -1, 0), roads[1].transform.position);
        // Scale x is 3 and z the piece's length plus 2, with y 0.5 from Tiling; the road's centre
        // sits 1 below the piece's.
        Level.Near(new Vector3(3, 0.5f, pieces[0].transform.localScale.z + 2), roads[0].transform.localScale);
        // REA adds 10 to each road's yaw: 0 + 10 on the +z piece, 90 + 10 on the turned one.
        Level.Near(new Vector3(0, 10, 0), roads[0].transform.eulerAngles);
        Level.Near(new Vector3(0, 100, 0), roads[1].transform.eulerAngles, 0.01f);
        // RepeatlyCut 1 hides every second road.
        Assert.Equal(new[] { true, false, true, false }, roads.Select(r => r.activeSelf));
        // Side cubes come one per road, hidden roads included, each as long as the piece and set
        // half a unit to either side in x.
        var left = Level.Named("Left(Clone)");
        Assert.Equal(4, left.Length);
        Level.Near(new Vector3(-0.5f, 0, 0.5f - pieces[0].transform.localScale.z / 2 + 0.5f), left[0].transform.position);
        Level.Near(new Vector3(1, 1, pieces[0].transform.localScale.z), left[0].transform.localScale);
        Level.Near(new Vector3(0.5f, 0, -0.5f - pieces[0].transform.localScale.z / 2 + 0.5f), Level.Named("Right(Clone)")[0].transform.position);

        // UsingCross puts the road 2 below the piece and makes it (4, 2, length + 3); Offest and
        // Tiling are at their defaults here.
        roads = Roads(1, builder => builder.UsingCross = true);
        pieces = UnityEngine.Object.FindObjectOfType<MainLine>().Way.ToArray();
        Level.Near(pieces[0].transform.position + new Vector3(0, -2, 0), roads[0].transform.position);
        Level.Near(new Vector3(4, 2, pieces[0].transform.localScale.z + 3), roads[0].transform.localScale);

        // A tap that builds no road has none to cross.
        roads = Roads(1, builder => { builder.SplitCube = Level.Piece("Split", Vector3.zero, prefab: true); builder.UsingCross = true; });
        // Split clones are counted after a further half second, as a range rather than exactly,
        // all at the floor's centre height of 0.
        Engine.Run(0.5f);
        Assert.Empty(roads);
        var splits = Level.Named("Split(Clone)");
        Assert.InRange(splits.Length, 5, 7);
        Assert.All(splits, s => Level.Near(0, s.transform.position.y));
    }

    [Fact]
    public void RandomCutNeverCutsAtProbabilityZeroAndAlwaysAtOne()
    {
        // With no probability set, no road is hidden, so RandomCutProbablity starts at 0.
        Assert.All(Roads(3, builder => builder.UsingRandomCut = true), r => Assert.True(r.activeSelf));
        Assert.All(Roads(3, builder => { builder.UsingRandomCut = true; builder.RandomCutProbablity = 1; }), r => Assert.False(r.activeSelf));
    }

    [Fact]
    public void FasterBuilderFillsAGridSpacedBySizePlusDistance()
    {
        Level.Build();
        var cube = Level.Piece("Cube", new Vector3(1, 0, 0));
        cube.transform.localScale = new Vector3(1, 2, 3);
        var builder = new GameObject("Builder").AddComponent<FasterBuilder>();
        builder.BuildingObject = cube;
        builder.dimensions = new Dimensions { x = 2, y = 2, z = 3 };
        builder.Xdistance = builder.Ydistance = builder.Zdistance = 1;
        // Each step is the cube's size plus the distance: x 1 + 1 = 2, y 2 + 1 = 3, z 3 + 1 = 4,
        // from the cube at (1, 0, 0), giving 2 × 2 × 3 = 12 clones.
        builder.Build();
        var made = Level.Named("Cube(Clone)").Select(c => c.transform.position).ToArray();
        var grid = from x in new[] { 1f, 3 } from y in new[] { 0f, 3 } from z in new[] { 0f, 4, 8 } select new Vector3(x, y, z);
        // Assert.Equal compares in order, so the clones must be found x outermost, then y, then z.
        Assert.Equal(grid.ToArray(), made);
    }

    static (MainLine, TestMachine) Machine(Action<TestMachine> set = null)
    {
        var testcube = Level.Piece("Tester", Vector3.zero, prefab: true);
        testcube.AddComponent<BoxCollider>();
        TestMachine machine = null;
        var line = Level.Build(go =>
        {
            machine = go.AddComponent<TestMachine>();
            machine.Testcube = testcube;
            set?.Invoke(machine);
        });
        Level.Tap();
        return (line, machine);
    }

    [Fact]
    public void TestMachineTakesTheLineBackToItsNewestCheckpoint()
    {
        var (line, machine) = Machine();
        // With no checkpoint yet, the check key does nothing.
        Engine.Press(KeyCode.S);
        Engine.Frame();
        Assert.Single(line.Way);
        Engine.Run(0.5f);
        Engine.Press(KeyCode.A);
        Engine.Frame();
        // Peek gives the newest checkpoint; its tester sits at its position with the collider
        // switched off.
        var check = machine.Positions.Peek();
        float song = machine.MusicTimes.Peek();
        Assert.False(machine.Testers.Peek().GetComponent<Collider>().enabled);
        Level.Near(check, machine.Testers.Peek().transform.position);
        Level.Tap();
        Engine.Run(0.5f);

        // S takes the line back: it waits at the checkpoint with one piece in Way and the song
        // source disabled.
        Engine.Press(KeyCode.S);
        Engine.Frame();
        Engine.Run(0.5f);
        Level.Near(check, line.transform.position);
        Assert.Single(line.Way);
        Assert.False(line.start_audio.enabled);

        // The line turned after the checkpoint was made, yet the first tap after going back
        // resumes along the checkpoint's heading instead of turning.
        Level.Tap();
        Level.Near(Vector3.zero, line.NowForward);
        Engine.Run(0.5f);
        // The z gain is ten times the song gain, the line's speed; 31/60 rather than 0.5 counts
        // the tap's own frame of 1/60 s.
        Level.Near(check + new Vector3(0, 0, 31 / 6f), line.transform.position, 0.01f);
        Level.Near(song + 31 / 60f, line.start_audio.time);

        var tester = machine.Testers.Peek();
        // D removes the newest checkpoint and destroys its tester, which Unity's bool conversion
        // then reports as false.
        Engine.Press(KeyCode.D);
        Engine.Frame();
        Assert.Empty(machine.Testers);
        Assert.False(tester);
    }

    [Fact]
    public void TestMachineMakesCheckpointsByItselfAndWatchesOne()
    {
        var (line, machine) = Machine(m => m.UsingAutoMake = true);
        Engine.Run(2.5f);
        Assert.Equal(2, machine.Testers.Count);
        // Testers enumerates newest first, so Last is the oldest, the one CheckPoint 0 picks.
        var oldest = machine.Testers.Last();
        // The newest can be watched first.
        machine.CheckPoint = 1;
        machine.Watchpoint();
        // Watching turns a tester red, scales it to (1, 3, 1) and puts the camera 10 above and 10
        // behind it.
        Assert.Equal(Color.red, machine.Testers.Peek().GetComponent<MeshRenderer>().material.color);
        machine.CheckPoint = 0;
        machine.Watchpoint();
        Assert.Equal(Color.red, oldest.GetComponent<MeshRenderer>().material.color);
        Level.Near(new Vector3(1, 3, 1), oldest.transform.localScale);
        Level.Near(oldest.transform.position + new Vector3(0, 10, 10), line.Camera.transform.position);

        machine.WatchDeletepoint();
        Assert.Equal(new Color(0.2f, 0.4f, 0.6f), oldest.GetComponent<MeshRenderer>().material.color);
        Level.Near(Vector3.one, oldest.transform.localScale);
        // One that has been watched is not watched again.
        machine.Watchpoint();
        Level.Near(Vector3.one, oldest.transform.localScale);

        // None are made while paused at a checkpoint; they go on after the next tap.
        Engine.Press(KeyCode.S);
        Engine.Frame();
        Engine.Run(2);
        Assert.Equal(2, machine.Testers.Count);
        Level.Tap();
        Engine.Run(1.5f);
        Assert.Equal(3, machine.Testers.Count);
    }

    [Fact]
    public void TranslationsCarriesTheTransporterWithTheLineForItsTime()
    {
        var line = Level.Build();
        var transporter = Level.Piece("Transporter", new Vector3(0, 0, 20));
        // The trigger at z 5 is reached near 0.5 s, so the ride has begun when the first check
        // runs.
        var ride = Level.Trigger(new Vector3(0, 1, 5)).AddComponent<Translations>();
        ride.Transporter = transporter;
        ride.TotalTime = 1;
        Level.Tap();
        Engine.Run(0.5f);
        Level.Near(line.transform.position + new Vector3(0, -1, 0), transporter.transform.position);
        Assert.False(line.Can_Tail);
        var piece = line.LineBody;
        float length = piece.transform.localScale.z;

        Level.Tap();
        Engine.Run(0.4f);
        // While riding, a turn neither starts a new piece nor stretches the current one, and the
        // transporter turns with the line and stays 1 below it.
        Level.Near(new Vector3(0, 90, 0), transporter.transform.eulerAngles);
        Level.Near(line.transform.position + new Vector3(0, -1, 0), transporter.transform.position);
        Assert.Same(piece, line.LineBody);
        Assert.Equal(length, piece.transform.localScale.z);

        // TotalTime of 1 s has now passed since the ride began, so tailing resumes with a new
        // piece and the transporter is left where the ride ended.
        Engine.Run(0.6f);
        Assert.True(line.Can_Tail);
        Assert.NotSame(piece, line.LineBody);
        var left = transporter.transform.position;
        Engine.Run(0.2f);
        Assert.Equal(left, transporter.transform.position);
        Assert.True(line.LineBody.transform.localScale.z > 1.5f);
    }

    [Fact]
    public void SelfAnimationCountsItsArgumentSlots()
    {
        var self = new SelfAnimation();
        // Slots are counted by /r, so in the format set next /r/r gives two and the trailing slash
        // none, four in all.
        Assert.Equal(2, self.GetArgCount());
        self.aimFormat = "Rot /r /r/r /r/";
        Assert.Equal(4, self.GetArgCount());
    }

    [Fact]
    public void BriefAnimationParsesABriefIntoItsNameAndArguments()
    {
        var brief = new GameObject("Briefs").AddComponent<BriefAnimation>();
        brief.animations = new[] { new Animations { Brief = "Tp -1 2.5 3" }, new Animations { Brief = "Startani" }, new Animations { Brief = "MoveY 3  2" } };
        // The name is the text before the first space and the rest parse as floats; a brief with
        // no space has no arguments.
        Assert.Equal("Tp", brief.HandleAniname(0));
        Assert.Equal(new[] { -1, 2.5f, 3 }, brief.Handleargs(0));
        Assert.Equal("Startani", brief.HandleAniname(1));
        Assert.Empty(brief.Handleargs(1));
        // Two spaces give an empty number.
        Assert.Throws<FormatException>(() => brief.Handleargs(2));
    }
}
