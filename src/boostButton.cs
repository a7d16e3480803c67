using UnityEngine;

public class boostButton : MonoBehaviour {

	public YakaPlayer yakaCode;
	public YakaAudio yakaAudio;

	/// <summary>
	/// OnMouseDown needs a collider on this object. The player "YakaPlayer" is looked up by name on each
	/// press.
	/// </summary>
	void OnMouseDown()
	{
		GameObject person = GameObject.Find("YakaPlayer");
		yakaCode = (YakaPlayer)person.GetComponent(typeof(YakaPlayer));
		yakaAudio = (YakaAudio)person.GetComponent(typeof(YakaAudio));
		yakaCode.YakaBoost();
        yakaAudio.boostSound();
    }

}
