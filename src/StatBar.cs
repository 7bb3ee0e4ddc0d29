/*
 * Shows one stat as current over max, such as 40 / 100; either setter rewrites the whole text.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatBar : MonoBehaviour
{
    public Text valueText;

    int max;
    int current;

    public void SetMax(int value)
    {
        max = value;
        valueText.text = current + " / " + max;
    }

    public void SetCurrent(int value)
    {
        current = value;
        valueText.text = current + " / " + max;
    }
}
