using UnityEngine;

public class InitSceneAndActivate : MonoBehaviour
{
    public GameObject[] BaseObjects;

    /// <summary>
    /// True when the player goes out: the base objects are hidden. False brings them back.
    /// </summary>
    public void ActivateObjects(bool goingOut)
    {
        foreach (GameObject obj in BaseObjects)
        {
            obj.SetActive(!goingOut);
        }
    }
}
