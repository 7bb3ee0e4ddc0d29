/*
 * Moves the player through the base door. The trigger shows the enter or exit button depending on
 * which side isExternal says the player is on. Button_BaseDoor teleports the player to the door,
 * swaps the buttons and flips that side. It then switches the scene objects and the water flag,
 * and either starts a new day or shows a mission message.
 */
using UnityEngine;

public class SpaceBaseDoor : MonoBehaviour {

    InitSceneAndActivate initSceneAndActivate;

    private bool isExternal;
    public GameObject BTN_EnterBase;
    public GameObject BTN_ExitBase;
    public GameObject WinButton;

    SwimmingController swimmingController;
    GameObject Player;

    DayNightSurvival dayNightSurvival;

    void Start()
    {
        initSceneAndActivate = FindObjectOfType<InitSceneAndActivate>();
        // A saved inWater of 1 means the player starts outside; a missing key reads as 0, meaning
        // inside.
        if (PlayerPrefs.GetInt("inWater") == 1)
        {
            isExternal = true;
        }
        else
        {
            isExternal = false;
        }
        swimmingController = FindObjectOfType<SwimmingController>();
        Player = GameObject.FindGameObjectWithTag("Player");
        dayNightSurvival = FindObjectOfType<DayNightSurvival>();
    }
    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (isExternal)
            {
                BTN_EnterBase.SetActive(true);
            }
            else
            {
                BTN_ExitBase.SetActive(true);
            }
        }

    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            BTN_EnterBase.SetActive(false);
            BTN_ExitBase.SetActive(false);
        }
    }

    public void Button_BaseDoor(bool fromSpace)
    {
        // The player lands at the door, so they are inside the trigger and the newly shown button
        // is in reach.
        Player.transform.position = transform.position;

        BTN_EnterBase.SetActive(!fromSpace);
        BTN_ExitBase.SetActive(fromSpace);

        // Toggled rather than set from fromSpace, so fromSpace must match the current side for
        // isExternal and inWater to stay in step.
        isExternal = !isExternal;

        initSceneAndActivate.ActivateObjects(!fromSpace);
        swimmingController.inWater = isExternal;
        if(!fromSpace)
        dayNightSurvival.NewDay();
        else
        GBNHZshow.Instance.Show("missiontrigger3");
    }
}
