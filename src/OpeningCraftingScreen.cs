/*
 * Sends the crafting type in Str, which CraftBox sets, to the recipe window, then refreshes the
 * info grid.
 */
using UnityEngine;

public class OpeningCraftingScreen : MonoBehaviour {
    public string Str;
    public RecipesWindow recipeWindow;
    public InfoGrid infoGrid;

    public void changeRec()
    {
        recipeWindow.changeReclist(Str);
        infoGrid.UpdateStats();
    }
}
