/*
 * Checks the train on its two looping tracks: waypoint links, rail switches, which waypoint the
 * locomotive targets and in what order, speed steps, pause, switch arrows, the following camera
 * and a separate convoy. Target reads the locomotive's private currentTarget, and waypoint names
 * end in an index from 0 to 11 that tests parse and compare.
 */
using UnityEngine;
using Xunit;

public class TrainTests : Play
{
    static WayPointScript Waypoint(string name) => Find(name).GetComponent<WayPointScript>();

    [Fact]
    public void EachWaypointOfATrackLinksToItsTwoNeighboursOnTheLoop()
    {
        NewGame();
        foreach (string track in new[] { "Track A", "Track B" })
            for (int i = 0; i < 12; i++)
            {
                WayPointScript waypoint = Waypoint($"{track} {i}");
                // Both sides are sorted so the order of neighbour1 and neighbour2 does not matter;
                // adding 11 rather than subtracting 1 gives 11, not -1, for i = 0.
                var neighbours = new[] { waypoint.neighbour1, waypoint.neighbour2 }.Select(w => w.name).OrderBy(n => n);
                Assert.Equal(new[] { $"{track} {(i + 11) % 12}", $"{track} {(i + 1) % 12}" }.OrderBy(n => n), neighbours);
            }
    }

    [Fact]
    public void ASwitchTakesOnlySwitchesOfOtherTracksCloserThanMaxDistance()
    {
        Engine.Load(1);
        // 80 from the switch on its own track, exactly 100 from the one on Track B.
        Find("Track A 6").AddComponent<RailSwitch>();
        // One frame lets the new switch find its neighbours; Track A 6 gets none, so exactly 100
        // already counts as too far.
        Engine.Frame();

        Assert.Equal(new[] { Waypoint("Track B 6") }, Find("Track A 0").GetComponent<RailSwitch>().neigbhourRailSwitch);
        Assert.Equal(new[] { Waypoint("Track A 0") }, Find("Track B 6").GetComponent<RailSwitch>().neigbhourRailSwitch);
        Assert.Empty(Find("Track A 6").GetComponent<RailSwitch>().neigbhourRailSwitch);
    }

    [Fact]
    public void TheLocomotiveTakesTheNearestWaypointOfTheNearestTrack()
    {
        NewGame();
        Assert.Equal("Track A 9", Target.name);

        Engine.Load(1);
        Find("Locomotive").transform.position = new Vector3(95, 0, 30);
        // After one frame the target follows the locomotive's new position.
        Engine.Frame();
        Assert.Equal("Track B 3", Target.name);
    }

    [Fact]
    public void TheLocomotiveGoesRoundWithoutTurningBackAndTheCarsKeepTheirSpacing()
    {
        NewGame(faster: 3);
        // Starts with 9, the first target, and records each change of target.
        var passed = new List<int> { 9 };
        Transform locomotive = Find("Locomotive").transform, car1 = Find("Car 1").transform, car2 = Find("Car 2").transform;
        // 1500 frames are 30 s of play.
        for (int frame = 0; frame < 1500; frame++)
        {
            Engine.Frame();
            int target = int.Parse(Target.name.Split(' ')[2]);
            if (target != passed[^1]) passed.Add(target);
            Assert.Equal(5f, Vector3.Distance(locomotive.position, car1.position), 0.3f);
            Assert.Equal(5f, Vector3.Distance(car1.position, car2.position), 0.3f);
        }

        Assert.True(passed.Count > 12);
        // Each new target is the previous index minus one mod 12, e.g. 9 to 8 and 0 to 11, so the
        // train does not turn back.
        for (int i = 1; i < passed.Count; i++) Assert.Equal((passed[i - 1] + 11) % 12, passed[i]);
    }

    [Fact]
    public void FasterAndSlowerStepTheSpeedInKmhNeverBelowZero()
    {
        NewGame(faster: 1);
        // One click sets 10 km/h, stored in m/s: 10 / 3.6 ≈ 2.778.
        Assert.Equal(10f / 3.6f, TrainValueStorage.TrainSingeltonInstance.trainTargetSpeed, 0.001f);
        Engine.Wait(3);
        Assert.Contains("Train Speed - 10 km/h", Engine.ScreenText());

        Engine.Click("Slower");
        Engine.Click("Slower");
        // Two steps down from 10 km/h end at 0, not -10.
        Assert.Equal(0f, TrainValueStorage.TrainSingeltonInstance.trainTargetSpeed);
        Engine.Wait(3);
        Assert.Contains("Train Speed - 0 km/h", Engine.ScreenText());
    }

    [Fact]
    public void HeadingForASwitchShowsAnArrowThatTakesTheTrainToTheOtherTrack()
    {
        NewGame(faster: 3);
        Assert.True(WaitUntil(() => Find("Arrow0") != null, 60));
        // Arrow0 appears while heading for the switch at Track A 0, and clicking it retargets the
        // linked switch at Track B 6.
        Assert.Equal("Track A 0", Target.name);

        Assert.True(Engine.Click("Arrow0"));
        Assert.Equal("Track B 6", Target.name);
        Engine.Wait(20);
        Assert.StartsWith("Track B", Target.name);
        Assert.Equal(40f, Vector3.Distance(Find("Locomotive").transform.position, new Vector3(100, 0, 0)), 3f);
    }

    [Fact]
    public void ReachingTheSwitchRemovesItsArrows()
    {
        NewGame(faster: 3);
        Assert.True(WaitUntil(() => Find("Arrow0") != null, 60));
        // Without a click the arrow vanishes within 10 s and the train keeps to Track A.
        Assert.True(WaitUntil(() => Find("Arrow0") == null, 10));
        Assert.StartsWith("Track A", Target.name);
    }

    [Fact]
    public void PauseStopsTheTrainAndASecondClickResumesIt()
    {
        NewGame(faster: 3);
        Engine.Wait(2);
        Transform locomotive = Find("Locomotive").transform;

        Engine.Click("Pause");
        Vector3 stopped = locomotive.position;
        Engine.Wait(2);
        Assert.Equal(0f, Vector3.Distance(stopped, locomotive.position));

        Engine.Click("Pause");
        Engine.Wait(1);
        // At 30 km/h, about 8.3 m/s, one second of renewed motion clears 5 units.
        Assert.True(Vector3.Distance(stopped, locomotive.position) > 5);
    }

    [Fact]
    public void TheCameraFollowsFromBehindAndAboveLookingAtTheTrain()
    {
        NewGame(faster: 3);
        Engine.Wait(5);
        Transform camera = Find("Main Camera").transform, locomotive = Find("Locomotive").transform;
        // The camera sits 20 back on x and 4 up from the locomotive, and its forward points at the
        // locomotive within 0.001.
        Assert.Equal(0f, Vector3.Distance(locomotive.position + new Vector3(-20, 4, 0), camera.position), 0.001f);
        Assert.Equal(0f, Vector3.Distance((locomotive.position - camera.position).normalized, camera.forward), 0.001f);

        Engine.Load(1);
        // With no target the follower must log a message, not an error, and disable itself.
        Find("Main Camera").GetComponent<CamFollowObject>().targetObject = null;
        Engine.Wait(0.1f);
        Assert.Contains("needs a targetObject", log.ToString());
        Assert.DoesNotContain("Error", log.ToString());
        Assert.False(Find("Main Camera").GetComponent<CamFollowObject>().enabled);
    }

    [Fact]
    public void TheConvoyFollowerClosesUpAndHoldsBack()
    {
        NewGame();
        Transform lead = Find("Convoy Lead").transform, follower = Find("Convoy Follower").transform;
        Engine.Wait(5);
        Assert.Equal(50f, lead.position.z, 1f);
        float gap = Vector3.Distance(lead.position, follower.position);
        Assert.InRange(gap, 5.5f, 6f);
    }
}
