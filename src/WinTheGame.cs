/*
 * Shows the win button while the player is inside this trigger. Awake takes the button from the
 * scene's SpaceBaseDoor, so one must exist.
 */
using UnityEngine;

public class WinTheGame : MonoBehaviour {

    public GameObject WinButton;

    void Awake()
    {
        WinButton = FindObjectOfType<SpaceBaseDoor>().WinButton;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            WinButton.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            WinButton.SetActive(false);
        }
    }
}
