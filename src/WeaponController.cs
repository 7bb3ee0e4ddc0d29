/*
 * Holds the weapons list, each entry with its ammunition counts.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeaponController : MonoBehaviour
{
    public List<Weapon> weapons = new List<Weapon>();
}
