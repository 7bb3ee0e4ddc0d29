/*
 * At Start the bullet aims once at the player, plus a random offset of up to accuracy on each
 * axis. It then flies straight at speed units per second. It damages PlayerData and vanishes on
 * touching the player, or after 15 seconds.
 */
using UnityEngine;

public class BulletFlyForward : MonoBehaviour {

    Transform tr;

    public float damage = 10f;
    public float speed = 10f;
    public float accuracy = 3f;

	void Start ()
    {
        tr = GetComponent<Transform>();

        Vector3 variance = new Vector3(Random.Range(-accuracy, accuracy), Random.Range(-accuracy, accuracy), Random.Range(-accuracy, accuracy));

        tr.LookAt(GameController.Instance.pltr.position + variance);
        Destroy(gameObject, 15);
	}
	
	// Update is called once per frame
	void Update () 
    {
        tr.Translate(tr.forward * speed * Time.deltaTime, Space.World);
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            FindObjectOfType<PlayerData>().ChangeHealth(-damage);
            Destroy(gameObject);
        }
    }

}
