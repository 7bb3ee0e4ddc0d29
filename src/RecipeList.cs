/*
 * A component that only holds recipes, each naming a craft type.
 */
using System.Collections.Generic;
using UnityEngine;

public class RecipeList : MonoBehaviour
{
    public List<Recipe> recipes = new List<Recipe>();
}
