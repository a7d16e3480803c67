/*
 * Runs the power-up store with chicks as the currency, kept with the pickup counts in PlayerPrefs.
 * Start loads the counts and shows the balance. buyPowerUp spends the chicks and saves all three
 * values.
 */
using UnityEngine;
//Attach it to a GameObject

public class StoreController : MonoBehaviour
{
	int jump_pickup;
	int spike_pickup;
	int chicks;
	public UnityEngine.UI.Text txt_chicks;
	public UnityEngine.UI.Text Messages;
	public Color coolColour;
	public Color hotColour;
	
	public AudioClip tickSound;
	
	void Start()
	{
		jump_pickup = PlayerPrefs.GetInt("jump_pickup");
		spike_pickup = PlayerPrefs.GetInt("spike_pickup");
		chicks = PlayerPrefs.GetInt("chicks");
		txt_chicks.text = chicks + "";
		Messages.text = "Buy power ups!";
	}
	
	public void buyPowerUp(string powerup)
	{
		// The tick sound plays on every call, even when the purchase fails, unless SoundMute is
		// "mute".
		if(PlayerPrefs.GetString("SoundMute") != "mute") { AudioSource.PlayClipAtPoint (tickSound, Camera.main.transform.position); }
		if (powerup == "jump")
		{
			// A jump costs 5. With 7 chicks, the jump succeeds and leaves 2, but a spike (cost 10)
			// fails because 7 - 10 < 0.
			if( chicks - 5 >= 0)
			{
				jump_pickup += 1;
				chicks -= 5;
				Messages.color = coolColour;
				Messages.text = "Jump pickup added!";
			}
			else
			{
				Messages.color = hotColour;
				Messages.text = "Not enouch Chicken!";
			}
		}
		else if (powerup == "spike")
		{
			if( chicks - 10 >= 0)
			{
				spike_pickup += 1;
				chicks -= 10;
				Messages.color = coolColour;
				Messages.text = "Spike pickup added!";
			}
			else
			{
				Messages.color = hotColour;
				Messages.text = "Not enouch Chicken!";
			}
		}
		// The balance is saved every time, so an unknown powerup string or a failed buy rewrites
		// the unchanged values.
		txt_chicks.text = chicks + "";
		PlayerPrefs.SetInt("chicks", chicks);
		PlayerPrefs.SetInt("jump_pickup", jump_pickup);
		PlayerPrefs.SetInt("spike_pickup", spike_pickup);
	}
}
