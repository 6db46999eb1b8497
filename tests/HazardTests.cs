/*
 * Checks the asteroid hazard in play: while the train is in the zone a warning shows and asteroids
 * drop, and both end once it leaves. It also checks how a dropped asteroid ends, on the train or
 * elsewhere, and that the radar marks it. Tests drive frames through Play's helpers and create
 * asteroids directly with Drop.
 */
using UnityEngine;
using Xunit;

public class HazardTests : Play
{
    const string Warning = "WARNING: Asteroids ahead!";

    [Fact]
    public void EnteringTheZoneWarnsAndDropsAsteroidsLeavingItStopsBoth()
    {
        // Three Faster clicks set 30 km/h (10 per click), and the train must reach the zone within
        // PassTheZone's 30 s wait.
        NewGame(faster: 3);
        PassTheZone();

        // With the cars tagged train too, each entry's spawning is stopped as well.
        Engine.Load(1);
        foreach (GameObject car in new[] { Find("Car 1"), Find("Car 2") })
        {
            car.tag = "train";
            car.AddComponent<Collider>().size = new Vector3(6, 4, 8);
        }

        for (int i = 0; i < 3; i++) Assert.True(Engine.Click("Faster"));
        PassTheZone();
    }

    static void PassTheZone()
    {
        Assert.True(WaitUntil(() => Engine.ScreenText().Contains(Warning), 30));
        // 0.1 s is five frames, so an asteroid must appear almost as soon as the warning does.
        Assert.True(WaitUntil(() => Find("Asteriod(Clone)") != null, 0.1f));

        Assert.True(WaitUntil(() => !Engine.ScreenText().Contains(Warning), 15));
        // The pause outlasts the 1.5 s lifetime of asteroids already dropped, so any clone seen
        // afterwards would be a new one.
        Engine.Wait(2);
        Assert.False(WaitUntil(() => Find("Asteriod(Clone)") != null, 12));
    }

    [Fact]
    public void AnAsteroidOnTheTrainExplodesAndGoesAnyOtherGoesAfterOneAndAHalfSeconds()
    {
        NewGame();
        GameObject hit = Drop(Find("Locomotive").transform.position + new Vector3(0, 5, 0));
        Engine.Wait(0.5f);
        // Unity's == reports a destroyed object as null, which Assert.Null, checking the
        // reference, would not see.
        Assert.True(hit == null);
        Assert.NotNull(Find("Explosion(Clone)"));

        GameObject miss = Drop(new Vector3(-200, 50, 0));
        // Checking at 1.4 s and then at 1.6 s brackets the 1.5 s lifetime of an asteroid that
        // misses.
        Engine.Wait(1.4f);
        Assert.True(miss.transform.position.y < 40);
        Assert.NotEqual(Quaternion.identity, miss.transform.rotation);
        Engine.Wait(0.2f);
        Assert.True(miss == null);
    }

    [Fact]
    public void TheRadarMarksEachAsteroid()
    {
        NewGame();
        GameObject asteroid = Drop(new Vector3(-200, 50, 0));
        Engine.Wait(0.5f);
        GameObject[] markers = GameObject.FindGameObjectsWithTag("Untagged").Where(o => o.name == "RadarBlip(Clone)").ToArray();
        Assert.Single(markers);
        Assert.Equal(0f, Vector3.Distance(markers[0].transform.position, asteroid.transform.position), 0.001f);
    }
}
