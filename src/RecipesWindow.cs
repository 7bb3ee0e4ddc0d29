using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class RecipesWindow : MonoBehaviour
{
    public GameObject window;
    public Text recipesText;
    public RecipeList recipeList;

    /// <summary>
    /// Opens the window with the recipes of that craft type.
    /// </summary>
    public void changeReclist(string craftType)
    {
        window.SetActive(true);
        recipesText.text = string.Join(", ", recipeList.recipes.Where(r => r.CraftType == craftType).Select(r => r.Name));
    }
}
