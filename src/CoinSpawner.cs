/*
 * Drops bursts of coins ahead of the spawner as it moves right. While idle, each frame draws a
 * random threshold 10 to 100 units past nextX. Once the spawner's x exceeds it, a burst of 1 to 7
 * coins is placed in a row ahead, and nextX moves to the far end of that row.
 */
using UnityEngine;

public class CoinSpawner : MonoBehaviour
{

    public GameObject prefab;

    public float offsetX;

    // bounds of prefabs.
    Vector3 prefabBounds;

    // Previous object that was generated.
    GameObject oldSpawnObject;

    // Use this for initialization
    void Start()
    {
        if (prefab.GetComponent<SpriteRenderer>() != null)
        {
            prefabBounds = prefab.GetComponent<SpriteRenderer>().bounds.size;
        }
        else
        {
            SpriteRenderer[] combinedRender = prefab.GetComponentsInChildren<SpriteRenderer>(true);
            Bounds meshBounds = new Bounds();
            foreach (SpriteRenderer render in combinedRender)
            {
                meshBounds.Encapsulate(render.bounds);
            }
            prefabBounds = meshBounds.size;
        }
        // nextX marks the end of the last row, so the first random gap is measured from the spawn
        // point.
        nextX = this.transform.position.x;
        oldSpawnObject = Instantiate(prefab, this.transform.position, Quaternion.identity);
        Debug.Log("Old Spawn object : " + oldSpawnObject.name);
    }

    float nextX;
    /// <summary>
    /// A value of -1 means idle and waiting for the random trigger, while a positive value is the
    /// number of coins still to place.
    /// </summary>
    int burstCoins = -1;

    // Update is called once per frame
    void Update()
    {
        // This chunk of code is fully random. Can be an annoying logical checker.
        if(burstCoins == -1){
            if(Random.Range(nextX + 10, nextX + 100) < this.transform.position.x){
                burstCoins = Random.Range(1,8);
            }
        }

        if(burstCoins > 0){
            if(this.transform.position.x > nextX){
                // For example, width 1, offsetX 0.5 and a burst of 3 at x=50 put coins at 54.5, 53
                // and 51.5, and nextX becomes 54.5.
                nextX = this.transform.position.x + (burstCoins * (prefabBounds.x + offsetX));
                while(burstCoins > 0){
                    Instantiate(prefab, new Vector3(this.transform.position.x + (burstCoins) * (prefabBounds.x + offsetX), this.transform.position.y, this.transform.position.z), Quaternion.identity);
                    burstCoins-=1;
                }
                // The loop always counts down to 0, so this returns the spawner to idle.
                if(burstCoins == 0){
                    burstCoins = -1;
                }
            }
        }
    }
}
