/*
 * Spawns random obstacle prefabs at this position, with a coroutine that loops by restarting
 * itself.
 */
using UnityEngine;
using System.Collections;

public class spawner : MonoBehaviour {

	public GameObject[] prefabs;
	public float delay = 2f;
	public bool active = true;
	public Vector2 delayRange = new Vector2(1f,2f);


	void Start () {
		resetDelay ();
		// Spawning starts only when Start finds the game past the title state.
		if(!ObjectManager.isStart){
			StartCoroutine(EnemyGenerator());
		}
	}

	void Awake () { 
	}
	//spawn generator
	IEnumerator EnemyGenerator(){
		//waits for time
		yield return new WaitForSeconds (delay);
		if (active) {
			GameObject spawningObj = prefabs[Random.Range(0, prefabs.Length)];
			GameObject ground = GameObject.Find("ground");
			Vector2 objVelocity = ground.GetComponent<screenAnimation>().getVelocity();
			
			// The velocity is written on the prefab asset itself before Instantiate, so the clone
			// copies the ground's current speed.
			spawningObj.GetComponent<obstacleMove>().setVelocity(objVelocity);

			Instantiate(spawningObj, transform.position, Quaternion.identity);
			resetDelay ();
		}
		// The coroutine restarts even when active is false, so turning active back on resumes
		// spawning.
		StartCoroutine (EnemyGenerator());
	}

	void resetDelay(){
		// With delayRange (1, 2), the next wait is a random float from 1 to 2 seconds.
		delay = Random.Range (delayRange.x, delayRange.y);
	}
}
