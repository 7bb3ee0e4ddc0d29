/*
 * Shows the current cycle number from DayNightSurvival, refreshed each time this text is enabled
 * rather than every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CycleTextOnMap : MonoBehaviour {

    Text txt;

    DayNightSurvival dayNightSurvival;

    void Awake()
    {
        txt = GetComponent<Text>();
        dayNightSurvival = FindObjectOfType<DayNightSurvival>();
    }

    void OnEnable()
    {
        txt.text = "Cycle: " + dayNightSurvival.day;
    }

}
