/*
 * Drives a fresh GameScene through text commands (go, press, wait, look, spawn, map) and checks
 * the returned screen text, the captured console output and PlayerData fields. Most tests first
 * leave the base through GoOut from SceneTest. The door test builds a second GameScene without
 * deleting the PlayerPrefs file, so it sees what the first run saved.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>One test for each of the game's features, played as the user plays it.</summary>
public class FeatureTests : SceneTest
{
    [Fact]
    public void InSpaceOxygenRunsOutThenHealthAndThePlayerDies_InTheBaseItRefills()
    {
        Assert.Contains("ammo 12 / 90", scene.Screen());
        GoOut();
        scene.Do("wait 10");
        // Ten seconds outside must bring oxygen into this band and must also have used some
        // energy.
        Assert.InRange(Data.oxygenCurrent, 68, 71);
        Assert.True(Data.energyCurrent < 100);
        // The two screens are joined, so the refilled oxygen may appear either on entering or
        // after the 3-second wait.
        Assert.Contains("oxygen 100 / 100", scene.Do("press EnterBase") + scene.Do("wait 3"));
        scene.Do("press ExitBase");
        // Health is still full here, which makes the partial drop checked below come from the
        // empty oxygen.
        Assert.Equal(100, Data.healthCurrent);
        scene.Do("wait 40");
        Assert.Equal(0, Data.oxygenCurrent);
        Assert.InRange(Data.healthCurrent, 1, 99);
        Assert.Equal("AnimateRed", Data.redEffectAnimator.lastTrigger);
        // Another 40 seconds with no oxygen kills the player, and the step ends its screen with
        // "dead".
        Assert.EndsWith("dead", scene.Do("wait 40"));
        Assert.False(scene.Player.GetComponent<PlayerController>().isActive);
        // With barWater null, a further step after death must not throw, or the test fails.
        Data.barWater = null;
        scene.Do("wait 1");
    }

    [Fact]
    public void BaseDoorExitHidesTheBaseAndEnterShowsItWithAnAd()
    {
        GoOut();
        Assert.False(scene.Doors[0].gameObject.activeSelf);
        Assert.True(scene.Player.GetComponent<SwimmingController>().inWater);
        Assert.Contains("buttons: ExitBase", scene.Do("press EnterBase"));
        Assert.True(scene.Doors[0].gameObject.activeSelf);
        Assert.False(scene.Player.GetComponent<SwimmingController>().inWater);
        // The ad placement is written to the console, which SceneTest captures in printed.
        Assert.Contains("ad placement: missiontrigger3", printed.ToString());
    }

    [Fact]
    public void EachNewDayCountsACycleAndRenewsTheField()
    {
        // The field is captured before leaving; destroyed Unity objects compare equal to null, so
        // at most two old asteroids may survive the new day.
        var before = scene.Field.Asteroids.ToList();
        GoOut();
        Assert.Equal(2, Object.FindObjectOfType<DayNightSurvival>().day);
        Assert.True(before.Count(a => a != null) <= 2);
        Assert.StartsWith("Cycle: 2\n", scene.Do("map"));
    }

    [Fact]
    public void MapMarkersFollowTheAsteroidsAndThePlayerMarkerTurnsAndGrows()
    {
        GoOut();
        // This fixed position and view direction are what the player marker's 270-degree angle and
        // width of 30 are checked against below.
        scene.Player.transform.position = new Vector3(0, 100, 60);
        scene.Do("look 10 100 60");
        scene.Do("map");
        var field = scene.Field;
        for (int i = 0; i < field.mapaPosition.Length; i++)
        {
            var marker = field.mapaPosition[i];
            // Each marker with an asteroid maps the asteroid's world x and z through kx/cx and
            // ky/cy; markers without one are expected at (90000, 90000, 0).
            Vector3 want = i < field.Asteroids.Count
                ? new Vector3(field.Asteroids[i].transform.position.x * marker.kx + marker.cx, field.Asteroids[i].transform.position.z * marker.ky + marker.cy, 0)
                : new Vector3(90000, 90000, 0);
            // Comparing the strings uses Vector3's rounded text form rather than exact float
            // equality.
            Assert.Equal(want.ToString(), marker.transform.localPosition.ToString());
        }
        Assert.Equal(270, scene.PlayerMarker.transform.eulerAngles.z, 0.01f);
        Assert.Equal(30, scene.PlayerMarker.GetComponent<RectTransform>().sizeDelta.x, 0.01f);
    }

    [Fact]
    public void LookingAtAFarAsteroidInSpaceShowsItsDistance()
    {
        GoOut();
        scene.Do("go Space");
        Vector3 rock = scene.Field.Asteroids.Select(a => a.transform.position).OrderBy(p => (p - scene.Player.transform.position).magnitude).First();
        // The expected distance is the nearest asteroid's centre distance minus 10, truncated by
        // the int cast.
        int want = (int)((rock - scene.Player.transform.position).magnitude - 10);
        // Invariant formatting keeps '.' as the decimal point in the command whatever the culture.
        Assert.Contains("distance: " + want + "\n", scene.Do(FormattableString.Invariant($"look {rock.x} {rock.y} {rock.z}")));
    }

    [Fact]
    public void AnUnlockerOpensDoor1ForGood_Door2WithoutOneStaysLocked()
    {
        Assert.Contains("buttons: TryToBuyDoor", scene.Do("go Door1"));
        Assert.Contains("Door1 unlocked MoveOpen", scene.Do("press TryToBuyDoor"));
        Assert.Contains("ad placement: missiontrigger2", printed.ToString());
        Assert.Empty(InventoryBackpack.Instance.itemsDictionary);
        // After 2 seconds the door is fully open; once the player has left for the Hall, 3 more
        // seconds leave it Inactive.
        Assert.Contains("Door1 unlocked Open", scene.Do("wait 2"));
        scene.Do("go Hall");
        Assert.Contains("Door1 unlocked Inactive", scene.Do("wait 3"));

        // The new scene reads the state saved by the first, so Door1 starts unlocked and Inactive.
        var nextRun = new GameScene();
        Assert.Contains("doors: Door1 unlocked Inactive, Door2 locked", nextRun.Screen());
        nextRun.Do("go Door2");
        // With an empty backpack the purchase fails: the button stays, the journal names the
        // recipe and Door2 stays locked.
        InventoryBackpack.Instance.itemsDictionary.Clear();
        string screen = nextRun.Do("press TryToBuyDoor");
        Assert.Contains("buttons: TryToBuyDoor\n", screen);
        Assert.Contains("journal: Craft door unlocker with Construction Station", screen);
        Assert.Contains("Door2 locked Inactive", screen);
    }

    [Fact]
    public void TheCraftBoxOpensItsStationsRecipesInTheBaseOnly()
    {
        Assert.Contains("buttons: CraftInTable", scene.Do("go CraftBox"));
        string screen = scene.Do("press CraftInTable");
        Assert.Contains("recipes: Door unlocker, Oxygen tank\ninfo: Health 100, Energy 100, Fulness 99, Oxygen 100, Water 99", screen);
        Assert.Contains("buttons: none", scene.Do("go Hall"));
        GoOut();
        // Once outside, no CraftBox exists in the scene.
        Assert.Null(Object.FindObjectOfType<CraftBox>());
    }

    [Fact]
    public void ABulletHitsOnceAndAMissVanishesAfter15Seconds()
    {
        Assert.Contains("spawned: Bullet", scene.Do("spawn bullet"));
        // Within 2.5 seconds the bullet hits, is removed and takes health from 100 to 90.
        Assert.DoesNotContain("spawned", scene.Do("wait 2.5"));
        Assert.Equal(90, Data.healthCurrent);
        scene.Do("spawn bullet");
        // Moving the player to Space lets the second bullet miss; it lasts until between 14.5 and
        // 15.1 seconds.
        scene.Do("go Space");
        Assert.Contains("spawned: Bullet", scene.Do("wait 14.5"));
        Assert.DoesNotContain("spawned", scene.Do("wait 0.6"));
        Assert.Equal(90, Data.healthCurrent);
    }

    [Fact]
    public void SparksRemoveThemselvesAfter3Seconds()
    {
        scene.Do("spawn sparks");
        Assert.Contains("spawned: Sparks", scene.Do("wait 2.9"));
        // The sparks are still present at 2.9 seconds and gone by 3.1.
        Assert.DoesNotContain("spawned", scene.Do("wait 0.2"));
    }

    [Fact]
    public void TheWinZoneShowsTheWinButtonWhileThePlayerIsInIt()
    {
        // The trailing newline makes Win the only button listed.
        Assert.Contains("buttons: Win\n", scene.Do("go WinZone"));
        Assert.Contains("buttons: none", scene.Do("go Space"));
    }
}
