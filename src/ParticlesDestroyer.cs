/*
 * Destroys its game object three seconds after Start.
 */
using UnityEngine;

public class ParticlesDestroyer : MonoBehaviour {

	void Start () 
    {
        Destroy(gameObject, 3f);
	}
	
	void Update () 
    {
	}
}
