/*
 * Static helpers that read Unity input and call jump, boost or dodge on the player passed in.
 */
using UnityEngine;

public class CrossPlatformInputHandler : MonoBehaviour //Converts touches and keys into controls.
{

    static public void ProcessMobileInputs(YakaPlayer player)
    {
        if (Input.GetButtonDown("Fire1"))
            player.YakaJump();

    }

    static public void ProcessKeyboardInputs(YakaPlayer player)
    {
        // The else-if chain acts on one key per frame, so Up wins over Right, and Right over Down.
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            player.YakaJump();
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
          player.YakaBoost();
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            player.YakaDodge();

        }
    }

}
