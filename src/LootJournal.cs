using UnityEngine;
using UnityEngine.UI;

public class LootJournal : MonoBehaviour
{
    public Text journalText;

    /// <summary>
    /// Adds the line to the journal. notice marks a message to the player rather than loot; both
    /// are shown alike.
    /// </summary>
    public void AddText(string text, bool notice)
    {
        journalText.text += text + "\n";
    }
}
