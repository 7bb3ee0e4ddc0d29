using UnityEngine;

public class SwimmingController : MonoBehaviour
{
    /// <summary>
    /// True while the player is out in space; set by the base door.
    /// </summary>
    public bool inWater;

    public bool isSwimming
    {
        get { return inWater; }
    }
}
