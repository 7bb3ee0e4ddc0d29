using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public bool isActive = true;

    /// <summary>
    /// Ends the player's control.
    /// </summary>
    public void Death()
    {
        isActive = false;
    }
}
