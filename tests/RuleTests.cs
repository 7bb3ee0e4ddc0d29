/*
 * Checks the edge rules under the features in the same scene: stat costs once a resource is empty,
 * a single death report, hunger journal timing, asteroid spawning and marker cleanup, a door
 * closing part way, when a look shows distance, and the base door toggling. Each test changes
 * PlayerData or scene objects directly, then steps the scene with commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>The rules, branches and error paths the features rest on.</summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void EmptyFulnessOxygenAndWaterCostTheWholeAmount_EmptyEnergyCostsNothing()
    {
        Data.fulnessCurrent = Data.oxygenCurrent = Data.waterCurrent = 1;
        // Health drops from 100 to 85, 5 for each of the three stats that start at 1 and run out,
        // while energy clamps at 0 and costs no health.
        Data.ChangeStats(0, -500, -5, -5, -5);
        Assert.Equal(85, Data.healthCurrent);
        Assert.Equal(0, Data.energyCurrent);
        Assert.Equal("AnimateRed", Data.redEffectAnimator.lastTrigger);
        // Healing switches the effect trigger from red to green.
        Data.ChangeHealth(2);
        Assert.Equal("AnimateGreen", Data.redEffectAnimator.lastTrigger);
    }

    [Fact]
    public void DeathEndsControlOnce()
    {
        Data.ChangeHealth(-1000);
        Assert.False(scene.Player.GetComponent<PlayerController>().isActive);
        // Only the first step after death reports "dead"; later commands are refused with a fixed
        // message.
        Assert.EndsWith("\ndead", scene.Do("wait 1"));
        Assert.DoesNotContain("dead", scene.Do("wait 1"));
        Assert.Equal("the player is dead", scene.Do("go Hall"));
    }

    [Fact]
    public void HungerIsNoticedAtOnceBelow30PercentThenEvery20Seconds()
    {
        // Fulness starts just above 30, falls below it within 0.8 seconds and is noted once. A
        // second note appears only after 20.3 seconds and before 20.9, which is about 20 seconds
        // after the first.
        Data.fulnessCurrent = 30.1f;
        scene.Do("wait 0.2");
        Assert.Equal(0, Count(Journal, "I am hungry"));
        scene.Do("wait 0.6");
        Assert.Equal(1, Count(Journal, "I am hungry"));
        scene.Do("wait 19.5");
        Assert.Equal(1, Count(Journal, "I am hungry"));
        scene.Do("wait 0.6");
        Assert.Equal(2, Count(Journal, "I am hungry"));
    }

    [Fact]
    public void AsteroidsSpawnInTheRing_RemovingFromAnEmptyFieldIsHarmless_SpareMarkersAreCleared()
    {
        var field = scene.Field;
        // Every marker's pltr is set first, so the check after newCycle shows that markers beyond
        // the asteroid count are reset to null.
        foreach (var marker in field.mapaPosition) marker.pltr = scene.Player.transform;
        field.Asteroids.Clear();
        field.newCycle();
        Assert.All(field.mapaPosition.Skip(field.Asteroids.Count), marker => Assert.Null(marker.pltr));
        field.Asteroids.Clear();
        // Remove on an empty field must not throw.
        field.Remove();
        for (int i = 0; i < 300; i++) field.Spawn();
        foreach (var rock in field.Asteroids)
        {
            Vector3 offset = rock.transform.position - field.transform.position;
            Assert.True(offset.magnitude >= field.minDist);
            // Each rock lies at least minDist from the field's centre, while its largest axis
            // offset stays within maxDist, so the outer bound is a cube.
            Assert.InRange(System.MathF.Max(System.MathF.Abs(offset.x), System.MathF.Max(System.MathF.Abs(offset.y), System.MathF.Abs(offset.z))), 0, field.maxDist);
        }
    }

    [Fact]
    public void ADoorLeftWhileOpeningClosesOnlyAsFarAsItOpened()
    {
        Transform left = scene.Doors[0].LeftDoor;
        float shut = left.position.x;
        scene.Do("go Door1");
        scene.Do("press TryToBuyDoor");
        scene.Do("wait 0.5");
        // Half a second of opening moves the left panel 1.4 to 1.7 along x, and after leaving it
        // returns only that far, to within 0.07 of shut.
        Assert.InRange(left.position.x - shut, 1.4f, 1.7f);
        scene.Do("go Hall");
        Assert.Contains("Door1 unlocked Inactive", scene.Do("wait 3"));
        Assert.Equal(shut, left.position.x, 0.07f);
    }

    [Fact]
    public void TheDistanceShowsOnlyForAnAsteroidOrTreeFartherThan30WhileSwimming()
    {
        GameObject rock = scene.Field.Asteroids[0];
        Vector3 at = rock.transform.position;
        // Puts the player back units behind the asteroid along z and looks at its centre, raised
        // by up.
        string Look(float back, float up = 0)
        {
            scene.Player.transform.position = at + new Vector3(0, 0, -back);
            return scene.Do(System.FormattableString.Invariant($"look {at.x} {at.y + up} {at.z}"));
        }
        Assert.DoesNotContain("distance", Look(42));
        scene.Player.GetComponent<SwimmingController>().inWater = true;
        // At 42 back the shown distance is 42 - 10 = 32; at 39 it would be 29, which is not over
        // 30.
        Assert.Contains("distance: 32\n", Look(42));
        Assert.DoesNotContain("distance", Look(39));
        // The distance is shown again first, so the next check sees it cleared by looking away
        // rather than never shown.
        Look(42);
        Assert.DoesNotContain("distance", Look(42, 100));
        rock.tag = "Tree";
        Assert.Contains("distance: 32\n", Look(42));
        rock.tag = "Untagged";
        Assert.DoesNotContain("distance", Look(42));
    }

    [Fact]
    public void TheBaseDoorTogglesBackAndForth()
    {
        GoOut();
        scene.Do("go Space");
        Assert.Contains("buttons: EnterBase\n", scene.Do("go BaseDoor"));
        scene.Do("press EnterBase");
        scene.Do("go Hall");
        Assert.Contains("buttons: ExitBase\n", scene.Do("go BaseDoor"));
        Assert.Contains("buttons: EnterBase\n", scene.Do("press ExitBase"));
        Assert.True(scene.Player.GetComponent<SwimmingController>().inWater);
        // Each exit counts a day: GoOut makes it day 2 and the second exit day 3.
        Assert.Equal(3, Object.FindObjectOfType<DayNightSurvival>().day);
    }
}
