using UnityEngine;

public class DayNightSurvival : MonoBehaviour
{
    public int day = 1;

    AsteroidManager asteroidManager;

    void Start()
    {
        asteroidManager = FindObjectOfType<AsteroidManager>();
    }

    /// <summary>
    /// Counts one more day and renews the asteroid field.
    /// </summary>
    public void NewDay()
    {
        day++;
        asteroidManager.newCycle();
    }
}
