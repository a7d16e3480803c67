/*
 * Places spikes in short runs ahead of the spawner as it moves right. While idle, each frame draws
 * a random threshold 100 to 1000 units past nextX. Once that is passed, it picks a run of 1 to 7
 * spikes and places one per frame whenever the spawner has moved beyond the last spike.
 */
using UnityEngine;

public class SpikeSpawner : MonoBehaviour
{

    public GameObject prefab;

    public float offsetX;

    // bounds of prefabs.
    Vector3 prefabBounds;
    /// <summary>
    /// Starts at 0, so the first run is measured from world x 0.
    /// </summary>
    float nextX;
    int burstSpikes = -1;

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
    }

    // Update is called once per frame
    void Update()
    {
        if (burstSpikes == -1)
        {
            if (Random.Range(nextX + 100, nextX + 1000) < this.transform.position.x)
            {
                burstSpikes = Random.Range(1, 8);
            }
        }

        if (burstSpikes > 0)
        {
            if (this.transform.position.x > nextX)
            {
                // With width 1 and offsetX 2 at x=40, the spike goes at x=43, and the next one
                // waits until x exceeds 43.
                nextX = this.transform.position.x + (prefabBounds.x + offsetX);
                Instantiate(prefab, new Vector3(this.transform.position.x + (prefabBounds.x + offsetX), this.transform.position.y, this.transform.position.z), Quaternion.identity);
                // The last spike of a run goes straight back to idle (-1) instead of 0.
                burstSpikes = burstSpikes > 1 ? burstSpikes - 1 : -1;
            }
        }
    }
}
