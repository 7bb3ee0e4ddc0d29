/*
 * Handles the buy-door button. If the backpack holds a room opener, it consumes one and unlocks
 * the door that last registered itself here through DoorsInsideBase's trigger. Otherwise it posts
 * a hint to the loot journal.
 */
using UnityEngine;

public class UnlockNewDoor : MonoBehaviour {

    public DoorsInsideBase doorsInsideBase;
    public GameObject Button_TryToBuyDoor;

    void Start()
    {
    }

    public void BTN_tryToBuyDoor()
    {

        if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(ItemType.SS_RoomOpener))
        {
            GameController.Instance.ConsumeItem(ItemType.SS_RoomOpener);
            Button_TryToBuyDoor.SetActive(false);
            doorsInsideBase.UnlockThisDoor();

            GBNHZshow.Instance.Show("missiontrigger2");
        }
        else
        {
            GameController.Instance.lootJournal.AddText("Craft door unlocker with Construction Station", true);
        }

    }

    void Update()
    {
        
    }
}
