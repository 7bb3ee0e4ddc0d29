using UnityEngine;

/// <summary>
/// Holds the scene's shared references for other scripts, and takes items out of the backpack.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController Instance;

    public Transform pltr;
    public GameObject btnCraftInTable;
    public WeaponController weaponController;
    public LootJournal lootJournal;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Takes one item of that type out of the backpack; the key goes with the last one.
    /// </summary>
    public void ConsumeItem(ItemType type)
    {
        InventoryBackpack.Instance.itemsDictionary[type]--;
        if (InventoryBackpack.Instance.itemsDictionary[type] <= 0)
        {
            InventoryBackpack.Instance.itemsDictionary.Remove(type);
        }
    }
}
