/*
 * Looks up a PlayerData in the scene on each call and writes its five current stats, each cast to
 * int, into infoText as one line.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoGrid : MonoBehaviour
{
    public Text infoText;

    /// <summary>
    /// Shows the player's five stats.
    /// </summary>
    public void UpdateStats()
    {
        PlayerData data = FindObjectOfType<PlayerData>();
        infoText.text = "Health " + (int)data.healthCurrent + ", Energy " + (int)data.energyCurrent + ", Fulness " + (int)data.fulnessCurrent
            + ", Oxygen " + (int)data.oxygenCurrent + ", Water " + (int)data.waterCurrent;
    }
}
