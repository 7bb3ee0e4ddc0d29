/*
 * Keeps a changing field of asteroids around this object. Each newCycle call destroys a random
 * handful from the Asteroids list and spawns new ones at random spots. It then rewrites the
 * mapaPosition slots so each slot follows the asteroid at the same index in the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class AsteroidManager : MonoBehaviour {

    public GameObject[] AsteroidsPrefab;
    public List<GameObject> Asteroids;
    public MapaPosition[] mapaPosition;

    public float minDist = 100f;
    public float maxDist = 300f;

    Vector3 pos;

    void Start()
    {
    }

    public void newCycle()
    {
        // Integer Random.Range excludes its upper bound, so a cycle removes 6 to 11 and spawns 6
        // to 9; Remove does nothing once the list is empty.
        int removeCount = Random.Range(6, 12);
        for (int i = 0; i < removeCount; i++)
        {
            Remove();
        }
        int spawnCount = Random.Range(6, 10);
        for (int i = 0; i < spawnCount; i++)
        {
            Spawn();
        }

        // j carries over between the loops: slots up to Asteroids.Count get transforms and the
        // rest are cleared. Asteroids beyond the slot count get no slot.
        int j = 0;

        for (; j < Asteroids.Count; j++)
        {
            if (j < mapaPosition.Length)
            mapaPosition[j].pltr = Asteroids[j].transform;
        }
        for (; j < mapaPosition.Length; j++)
        {
            mapaPosition[j].pltr = null;
        }
    }

	public void Spawn ()
    {
        Quaternion rot = Quaternion.Euler(Random.Range(0,360), Random.Range(0, 360), Random.Range(0, 360));


        // Redraws until the point is at least minDist from the centre; e.g. (50,50,50) has
        // sqrMagnitude 7500 < 10000 and is retried.
        do
        {
            pos = new Vector3(Random.Range(-maxDist, maxDist), Random.Range(-maxDist, maxDist), Random.Range(-maxDist, maxDist));
        }
        while (pos.sqrMagnitude < minDist * minDist);



        GameObject ast = Instantiate(AsteroidsPrefab[Random.Range(0, AsteroidsPrefab.Length)], transform.position + pos, rot);
        Asteroids.Add(ast);

    }

    public void Remove()
    {

        if (Asteroids.Count > 0)
        {
            int i = Random.Range(0, Asteroids.Count);

            Destroy(Asteroids[i]);
            Asteroids.RemoveAt(i);
        }

    }

	void Update () 
    {
	
	}
}
