/*
 * While the player is swimming, casts a ray forward up to MaxDistance and shows the whole-number
 * distance to any Tree or Asteroid it hits. Every other case clears the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistanceToAsteroids : MonoBehaviour {

    public Text Distance;

    SwimmingController swimmingController;

    float MaxDistance = 10000;

	void Start () 
    {
        swimmingController = FindObjectOfType<SwimmingController>();
	}

	void Update () 
    {
	    if (swimmingController.isSwimming)
        {
            RaycastHit hit;

            Ray ray = new Ray(transform.position, transform.forward);

            if (Physics.Raycast(ray, out hit, MaxDistance))
            {
                if (hit.collider.CompareTag("Tree") || hit.collider.CompareTag("Asteroid"))
                {
                    // Hits within 30 units are blanked; e.g. 245.7 shows 245, while 25 shows
                    // nothing.
                    if (hit.distance > 30f)
                        Distance.text = ((int)hit.distance).ToString();
                    else
                        Distance.text = string.Empty;
                }
                else
                {
                    Distance.text = string.Empty;
                }
            }
            else
            {
                Distance.text = string.Empty;
            }
        }
        else
        {
            Distance.text = string.Empty;
        }
	}
}
