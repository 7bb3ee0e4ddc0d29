using System.Collections.Generic;
using UnityEngine;

public class InventoryBackpack : MonoBehaviour
{
    public static InventoryBackpack Instance;

    /// <summary>
    /// Item type to count; a key is there while at least one is held.
    /// </summary>
    public Dictionary<ItemType, int> itemsDictionary = new Dictionary<ItemType, int>();

    void Awake()
    {
        Instance = this;
    }
}
