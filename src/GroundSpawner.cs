/*
 * Builds endless ground from randomly chosen prefabs. Start measures each prefab's width and
 * places prefab 0 at the spawner. Each Update picks the next prefab if none is pending and places
 * it edge to edge with the newest piece once the spawner reaches the join point. It also removes
 * the oldest piece once the destructor passes it, so pieces leave in the order they were made.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GroundSpawner : MonoBehaviour {

    public GameObject[] prefabs;

    public GameObject destructor;

    public float offsetX;
 
    // bounds of prefabs.
    Vector3[] prefabBounds;

    // Previous object that was generated.
    GameObject oldSpawnObject;

    GameObject queueHead;

    int lastPrefabIndex;
    int randomIndex;

    Queue objectPool = new Queue();

	// Use this for initialization
	void Start () {
        prefabBounds = new Vector3[prefabs.Length];
        for(int i=0;i<prefabs.Length;i+=1){
            if (prefabs[i].GetComponent<SpriteRenderer>() != null)
            {
                prefabBounds[i] = prefabs[i].GetComponent<SpriteRenderer>().bounds.size;
            }
            else
            {
                SpriteRenderer[] combinedRender = prefabs[i].GetComponentsInChildren<SpriteRenderer>(true);
                // The empty starting Bounds sits at the origin, so the combined size also spans
                // the world origin.
                Bounds meshBounds = new Bounds();
                foreach (SpriteRenderer render in combinedRender)
                {
                    meshBounds.Encapsulate(render.bounds);
                }
                prefabBounds[i] = meshBounds.size;
            }
        }
        lastPrefabIndex = 0;
        randomIndex = -1;
        oldSpawnObject = Instantiate(prefabs[lastPrefabIndex], this.transform.position, Quaternion.identity);
        queueHead = oldSpawnObject;
	}
	
	// Update is called once per frame
	void Update () {
        // The pending choice is kept across frames until it is used, so nextX stays the same while
        // the spawner catches up.
        if (randomIndex == -1)
            randomIndex = Random.Range(0, prefabs.Length);
        // Positions are centers, hence the half widths: a 4-wide piece at x=10 followed by a
        // 6-wide piece gives 10 + 2 + 3 = 15.
        float nextX = oldSpawnObject.transform.position.x + prefabBounds[lastPrefabIndex].x / 2 + prefabBounds[randomIndex].x / 2;
        if (this.transform.position.x >= nextX)
        {
            oldSpawnObject = Instantiate(prefabs[randomIndex], new Vector3(nextX + offsetX, oldSpawnObject.transform.position.y, oldSpawnObject.transform.position.z), Quaternion.identity);
            objectPool.Enqueue(oldSpawnObject);
            // The new piece becomes the reference for the next join, so its width is the one used
            // next time.
            lastPrefabIndex = randomIndex;
            randomIndex = -1;
        }

        if (destructor.transform.position.x > queueHead.transform.position.x){
            Destroy(queueHead);
            queueHead = (GameObject)objectPool.Dequeue();
        }
    }
}
