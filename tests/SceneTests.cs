/*
 * Drives the game, shop and motion scenes frame by frame through Scenes.Step, which takes a text
 * line of inputs such as "ready", "touch" or "Fire1". It then checks positions, scales, rotations
 * and flags against hand-worked values. Each test first builds its scene with Scenes.Game, Shop or
 * Motion and then runs frames, and the expected numbers treat 60 frames as one second. Objects are
 * found in Scenes.Objects by name, so the tests depend on those names.
 */
using System;
using UnityEngine;
using Xunit;

// The scripts share static state: one test at a time, each on a scene that the example builds afresh.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests
{
    /// <summary>
    /// Returns the transform of the first scene object with exactly this name.
    /// </summary>
    static Transform Get(string name) => Scenes.Objects.Find(o => o.name == name).transform;

    /// <summary>
    /// Advances the scene by the given number of frames and feeds the same input line to every
    /// frame; an empty line means no input.
    /// </summary>
    static void Run(int frames, string line = "")
    {
        for (int i = 0; i < frames; i++)
        {
            Scenes.Step(line);
        }
    }

    /// <summary>
    /// Floats match within 0.005, which absorbs rounding that builds up over many frames.
    /// </summary>
    static void Near(float expected, float actual) => Assert.Equal(expected, actual, 0.005f);

    /// <summary>
    /// Vectors match when their distance is within 0.005, so one tolerance covers all three axes
    /// together.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Near(0, (actual - expected).magnitude);

    // The angle of the object's right axis in the x-y plane, in degrees.
    static float Angle(Transform t)
    {
        var right = t.rotation * Vector3.right;
        // Atan2 returns a value from -180 to 180 degrees, so an angle that wraps past 180 jumps by
        // 360.
        return MathF.Atan2(right.y, right.x) * 180 / MathF.PI;
    }

    [Fact]
    public void GameTrailsWaitForReadyThenRiseDriftAndPullWhileTouched()
    {
        Scenes.Game();
        // Before ready, an Escape frame sets Player.Quitting and leaves the right centre at its
        // start point of (1, 0, 0).
        Run(1, "touch Escape");
        Assert.True(Player.Quitting);
        Assert.Equal(new Vector3(1, 0, 0), Get("RightCenter").position);

        Run(1, "ready");
        // One ready frame lifts the centre by 3 * 9 / 60 = 0.45 and moves each centre outward by
        // 0.5 * 2 / 60, about 0.0167.
        Near(3 * 9 / 60f, Get("RightCenter").position.y);
        Near(1 + 0.5f * 2 / 60, Get("RightCenter").position.x);
        Near(-1 - 0.5f * 2 / 60, Get("LeftCenter").position.x);
        // The archer takes its centre's height but keeps x at 1.5, not 1.0167.
        Assert.Equal(new Vector3(1.5f, Get("RightCenter").position.y, 0), Get("RightArcher").position);
        Assert.False(GameControler.Instance.HasTouched);

        Run(1, "touch");
        // A touched frame pulls the centre inward, from about 1.0167 to 0.9713.
        Near(0.9713f, Get("RightCenter").position.x);
        Assert.True(GameControler.Instance.HasTouched);
    }

    [Fact]
    public void ResetPointPutsBothCentresBack()
    {
        Scenes.Game();
        Run(10, "ready touch");
        // The ten touched frames first move the centres away, so the reset has something to undo.
        GameControler.Instance.ResetPoint();
        Assert.Equal(new Vector3(1, 0, 0), Get("RightCenter").position);
        Assert.Equal(new Vector3(-1, 0, 0), Get("LeftCenter").position);
    }

    [Fact]
    public void TrailFollowsItsCentreAndKeepsItsDepth()
    {
        Scenes.Game();
        Run(3, "ready touch");
        var centre = Get("LeftCenter").position;
        // The trail takes its centre's x and y but keeps depth 1.
        Assert.Equal(new Vector3(centre.x, centre.y, 1), Get("LeftTrail").position);
    }

    [Theory]
    [InlineData("game", "RightTrail", "LeftTrail")]
    [InlineData("shop", "PointR", "PointL")]
    public void ChangeColorSetsBothEndsAndChangeDefeatOnlyPutsBackTheMaterial(string scene, string right, string left)
    {
        if (scene == "game") Scenes.Game(); else Scenes.Shop();
        var red = new Color(1, 0, 0.5f);
        // Defeat runs after the colour change, so the red must survive it while the material goes
        // back to Default.
        foreach (var line in new[] { "color=1,0,0.5", "defeat" })
        {
            Run(1, line);
            foreach (var name in new[] { right, left })
            {
                var trail = Get(name).GetComponent<TrailRenderer>();
                Assert.Equal(line == "defeat" ? "Default" : "Colour", trail.material.name);
                Assert.Equal(red, trail.startColor);
                Assert.Equal(red, trail.endColor);
            }
        }
    }

    [Fact]
    public void ShopTrailRisesWhilePointRSwingsAndTurnsOnArrival()
    {
        Scenes.Shop();
        var shop = Get("ShopTrail").GetComponent<ShopTrailController>();
        var pointR = Get("PointR");
        // CanBack stays false for 23 frames, turns true on the 24th, and PointR is then at -0.5.
        Run(23);
        Assert.False(shop.CanBack);

        Run(1);
        Assert.True(shop.CanBack);
        var x = pointR.localPosition.x;
        Near(-0.5f, x);
        Run(1);
        Assert.True(pointR.localPosition.x > x);
        // PointL mirrors PointR about x = 0.
        Assert.Equal(-x, Get("PointL").localPosition.x);

        Run(23);
        Assert.False(shop.CanBack);
        Near(0.5f, pointR.localPosition.x);
        // After 48 frames the trail has risen 48 / 60 = 0.8.
        Near(48 / 60f, Get("ShopTrail").position.y);
    }

    [Fact]
    public void ItemSpinsFiftyDegreesASecondAboutTheVerticalAxis()
    {
        Scenes.Shop();
        Run(60);
        var forward = Get("Item").rotation * Vector3.forward;
        // After 60 frames the forward axis has turned 50 degrees about y, so its x and z are sin
        // 50° and cos 50°.
        Near(MathF.Sin(50 * MathF.PI / 180), forward.x);
        Near(MathF.Cos(50 * MathF.PI / 180), forward.z);
    }

    [Fact]
    public void PulseScalesXAndZToMScaleInTwoSecondsAndBack()
    {
        Scenes.Shop();
        var pulse = Get("Pulse");
        Run(60);
        // After 60 frames the scale is halfway from 1 to 2, which shows the growth is linear.
        Near(1.5f, pulse.localScale.x);
        Run(60);
        Near(new Vector3(2, 1, 2), pulse.localScale);
        Run(120);
        // Another 120 frames shrink it back to 1.
        Near(new Vector3(1, 1, 1), pulse.localScale);
    }

    [Fact]
    public void GrowScalesXAndZOnEachShowAndHidePutsTheScaleBack()
    {
        Scenes.Shop();
        var grow = Get("Grow");
        Run(65);
        // 65 frames go past the 60 that one show needs, so the scale has settled at 2.
        Near(new Vector3(2, 1, 2), grow.localScale);
        Run(1, "hide");
        Assert.Equal(new Vector3(1, 1, 1), grow.localScale);
        Run(1, "show");
        // One show frame plus 59 more makes 60, just enough to reach 2 again.
        Run(59);
        Near(new Vector3(2, 1, 2), grow.localScale);
    }

    [Fact]
    public void SlideMovesToTheTargetOnEachShowAndHideSnapsBack()
    {
        Scenes.Shop();
        var slide = Get("Slide");
        Run(65);
        Near(new Vector3(2, 2, 0), slide.localPosition);
        Run(1, "hide");
        // Hide snaps x back to 0 at once, while y keeps its value of 2.
        Assert.Equal(new Vector3(0, 2, 0), slide.localPosition);
        Run(1, "show");
        Run(59);
        Near(new Vector3(2, 2, 0), slide.localPosition);
    }

    [Fact]
    public void ControlPullsTheDriveStepsSpeedOnFire1AndSpinsTheTargetAfterA()
    {
        Scenes.Motion();
        var drive = Get("Drive");
        var target = Get("Target");
        Run(1);
        // One frame with no input moves the drive and turns the target to 29 degrees.
        Near(new Vector3(0.0344f, 0.1507f, 0), drive.position);
        Near(29, Angle(target));

        Run(1, "Fire1");
        Near(2.25f, Control.Speed);
        Run(1, "Fire1");
        // Holding Fire1 for a second frame keeps the speed at 2.25, and the next frame without
        // Fire1 sets it to 26.
        Near(2.25f, Control.Speed);
        Run(1);
        Assert.Equal(26, Control.Speed);

        Run(1, "A");
        Near(23.8f, Control.Speed);
        var angle = Angle(target);
        Run(1);
        // After A, each frame turns the target a further 3 degrees.
        Near(angle + 3, Angle(target));
    }

    [Fact]
    public void RiseGoesUpFiveUnitsASecond()
    {
        Scenes.Motion();
        Run(60);
        Near(new Vector3(4, 5, 0), Get("Rise").position);
    }

    [Fact]
    public void DriftGoesLeftAndUpAtASpeedThatGrowsWithTime()
    {
        Scenes.Motion();
        Run(60);
        // On frame n the rise is n / 3600, so 60 frames add up to 60 * 61 / 2 / 3600 = 61 / 120.
        Near(new Vector3(5, 61 / 120f, 0), Get("Drift").position);
    }

    [Fact]
    public void ArcRunsFromT1ToT2AboutACentreBelowTheirMidpointInTheFirstSecond()
    {
        Scenes.Motion();
        Run(30);
        // At 30 frames the point is at √5 − 1, the top of a circle of radius √5 whose centre is
        // one unit below ends at x = ±2.
        Near(new Vector3(0, MathF.Sqrt(5) - 1, 0), Get("Arc").position);
        Run(40);
        // By 70 frames the first second is over, and the point rests at (2, 0, 0).
        Near(new Vector3(2, 0, 0), Get("Arc").position);
    }

    [Fact]
    public void SlideRightTweensToTheTargetInTwoSeconds()
    {
        Scenes.Motion();
        var slide = Get("SlideRight");
        Run(60);
        // After 60 frames it is still only partway to x = 3.
        Assert.InRange(slide.position.x, 1, 2.9f);
        Run(61);
        // 121 frames go past two seconds, so it rests on the target.
        Near(new Vector3(3, -3, 0), slide.position);
    }
}
