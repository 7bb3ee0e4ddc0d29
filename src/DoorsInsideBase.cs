/*
 * Sliding doors inside the base, driven by a small state machine stepped each frame. Its trigger
 * opens unlocked doors as the player arrives and closes them as they leave. A locked door instead
 * shows the buy button and registers itself with UnlockNewDoor, whose purchase calls
 * UnlockThisDoor to open it and save the unlock in PlayerPrefs.
 */
using UnityEngine;

public class DoorsInsideBase : MonoBehaviour {

    public enum DoorsState
    {
        Open, MoveOpen, Inactive, MoveClose
    }
    public DoorsState doorsState = DoorsState.Inactive;
    public string PlayerPrefsString;
    public Transform LeftDoor;
    public Transform RightDoor;
    public Transform DownDoor;

    Vector3 DefaultLeftDoorPosition;
    Vector3 DefaultRightDoorPosition;
    Vector3 DefaultDownDoorPosition;

    /// <summary>
    /// Seconds of opening travel: it rises while opening and falls while closing. A door reversed
    /// mid-move therefore closes exactly as far as it had opened.
    /// </summary>
    float TimerOpener;

    public bool Opened = true;

    UnlockNewDoor unlockNewDoor;

	void Start () 
    {
        unlockNewDoor = FindObjectOfType<UnlockNewDoor>();
        if (LeftDoor != null)
            DefaultLeftDoorPosition = LeftDoor.position;
        if (RightDoor != null)
            DefaultRightDoorPosition = RightDoor.position;
        if (DownDoor != null)
            DefaultDownDoorPosition = DownDoor.position;

        // Only the key's presence is checked, so any stored value counts as unlocked.
        if (PlayerPrefs.HasKey(PlayerPrefsString))
            Opened = true;
        else
            Opened = false;
        
	}

    public void UnlockThisDoor()
    {
        Opened = true;
        doorsState = DoorsState.MoveOpen;
        PlayerPrefs.SetInt(PlayerPrefsString, 1);
    }

    void Update()
    {
        if (doorsState == DoorsState.MoveOpen)
        {
            // Each piece slides 3 units per second along its own axis in world space, so two
            // seconds of opening moves it about 6 units.
            TimerOpener += Time.deltaTime;
            if (LeftDoor != null)
                LeftDoor.Translate(LeftDoor.transform.right * Time.deltaTime * 3f, Space.World);
            if (RightDoor != null)
                RightDoor.Translate(-RightDoor.transform.right * Time.deltaTime * 3f, Space.World);
            if (DownDoor != null)
                DownDoor.Translate(-DownDoor.transform.forward * Time.deltaTime * 3f, Space.World);
            if (TimerOpener >= 2f)
            {
                doorsState = DoorsState.Open;
            }
        }
        else if (doorsState == DoorsState.MoveClose)
        {
            TimerOpener -= Time.deltaTime;
            if (LeftDoor != null)
                LeftDoor.Translate(-LeftDoor.transform.right * Time.deltaTime * 3f, Space.World);
            if (RightDoor != null)
                RightDoor.Translate(RightDoor.transform.right * Time.deltaTime * 3f, Space.World);
            if (DownDoor != null)
                DownDoor.Translate(DownDoor.transform.forward * Time.deltaTime * 3f, Space.World);
            if (TimerOpener <= 0)
            {
                doorsState = DoorsState.Inactive;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (Opened)
            {
                // Also reverses a door that is still closing, continuing from the current
                // TimerOpener.
                doorsState = DoorsState.MoveOpen;
            }
            else
            {
                unlockNewDoor.Button_TryToBuyDoor.SetActive(true);
                // UnlockNewDoor acts on whichever locked door the player entered last.
                unlockNewDoor.doorsInsideBase = this;
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (Opened)
            {
                doorsState = DoorsState.MoveClose;
            }
            // The buy button is hidden on every exit, locked door or not.
            unlockNewDoor.Button_TryToBuyDoor.SetActive(false);
        }
    }
}
