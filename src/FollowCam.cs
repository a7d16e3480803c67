/*
 * Follows the character's x once it passes 10.308, keeping the camera's y and z fixed.
 */
using UnityEngine;

public class FollowCam : MonoBehaviour
{
    public GameObject character;

    void Update()
    {
        if (character.transform.position.x > 10.308f)
        {
            transform.position = new Vector3(character.transform.position.x, -1.966f, 0);
        }
    }
}
