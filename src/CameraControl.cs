using UnityEngine;

public class CameraControl : MonoBehaviour
{

    public GameObject target;

    public float targetOffsetX;
    public float targetOffsetY;
	public bool Enable = true;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
		if(Enable)
        transform.position = new Vector3(target.transform.position.x + targetOffsetX, targetOffsetY, transform.position.z);
    }
}
