/*
 * Tiles one background prefab endlessly along x. Start measures the prefab's width and places the
 * first copy at the spawner. Each Update adds the next copy once the spawner passes the end of the
 * newest one, and removes the oldest copy once the destructor object moves past it, so copies
 * leave in the order they were made.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BackgroundSpawner : MonoBehaviour {

    public GameObject prefab;

    public GameObject destructor;

    public float offsetX;

    // bounds of prefabs.
    Vector3 prefabBounds;

    // Previous object that was generated.
    GameObject oldSpawnObject;

    GameObject queueHead;

    /// <summary>
    /// Holds each copy spawned after the first, oldest in front, while queueHead is the copy next
    /// in line for removal.
    /// </summary>
    Queue objectPool = new Queue();

    // Use this for initialization
    void Start() {
        if(prefab.GetComponent<SpriteRenderer>()!=null){
            prefabBounds = prefab.GetComponent<SpriteRenderer>().bounds.size;
        }
        else{
            SpriteRenderer[] combinedRender = prefab.GetComponentsInChildren<SpriteRenderer>(true);
            Bounds meshBounds = new Bounds();
            foreach (SpriteRenderer render in combinedRender)
            {
                meshBounds.Encapsulate(render.bounds);
            }
            prefabBounds = meshBounds.size;
        }
        oldSpawnObject = Instantiate(prefab, this.transform.position, Quaternion.identity);
        queueHead = oldSpawnObject;
    }

    // Update is called once per frame
    void Update() {
        if (this.transform.position.x >= oldSpawnObject.transform.position.x + prefabBounds.x)
        {
            // With width 10 and offsetX 0.5, a copy at x=20 puts the next one at x=30.5, keeping
            // its y and z.
            oldSpawnObject = Instantiate(prefab, new Vector3(oldSpawnObject.transform.position.x + prefabBounds.x + offsetX, oldSpawnObject.transform.position.y, oldSpawnObject.transform.position.z), Quaternion.identity);
            objectPool.Enqueue(oldSpawnObject);
        }

        if (destructor.transform.position.x > queueHead.transform.position.x){
            Destroy(queueHead);
            queueHead = (GameObject)objectPool.Dequeue();
        }
    }
}
