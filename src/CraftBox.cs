/*
 * A crafting spot that parents itself under the first base object at Start. While the player
 * stands in its trigger, it shows the craft button and stores CraftType on it, which
 * OpeningCraftingScreen later passes to the recipe window.
 */
using UnityEngine;

public class CraftBox : MonoBehaviour 
{
    public string CraftType;
    public bool station;

    InitSceneAndActivate initSceneAndActivate;

	void Start () 
    {
        initSceneAndActivate = FindObjectOfType<InitSceneAndActivate>();
        transform.SetParent(initSceneAndActivate.BaseObjects[0].transform);
	}
	
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            GameController.Instance.btnCraftInTable.SetActive(true);
            GameController.Instance.btnCraftInTable.GetComponent<OpeningCraftingScreen>().Str = CraftType;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            GameController.Instance.btnCraftInTable.SetActive(false);
        }
    }
}
