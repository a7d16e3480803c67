using UnityEngine;

public class StartingBackground : MonoBehaviour {
    // Use this for initialization
    void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () {

        if((Camera.main.transform.position.x - transform.position.x) > 50){
         Destroy(this.gameObject);
        }
        
    }
}
