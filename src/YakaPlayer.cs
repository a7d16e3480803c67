using UnityEngine;

/// <summary>
/// The player. It stands while the in-game title shows, then runs right; it jumps from the ground,
/// boosts and dodges for a while, and a kill ends the run.
/// </summary>
public class YakaPlayer : MonoBehaviour {

	public float runSpeed = 5f;
	public float boostSpeed = 9f;
	public float jumpSpeed = 7f;
	public float boostTime = 2f;
	public float dodgeTime = 1f;

	Rigidbody2D body;
	BoxCollider2D box;
	Vector2 standingSize;
	float boostLeft;
	float dodgeLeft;
	bool isDead;

	void Start () {
		body = GetComponent<Rigidbody2D>();
		box = GetComponent<BoxCollider2D>();
		standingSize = box.size;

		// A spike power-up bought in the store is used up by this run.
		int spikePickups = PlayerPrefs.GetInt("spike_pickup");
		PlayerPrefs.SetInt("can_destroy_spikes", spikePickups > 0 ? 1 : 0);
		if (spikePickups > 0)
			PlayerPrefs.SetInt("spike_pickup", spikePickups - 1);
	}

	void Update () {
		if (ObjectManager.isStart || isDead)
			return;
		if (!ObjectManager.isPaused && Time.timeScale > 0) {
			CrossPlatformInputHandler.ProcessKeyboardInputs(this);
			CrossPlatformInputHandler.ProcessMobileInputs(this);
		}
		boostLeft -= Time.deltaTime;
		if (dodgeLeft > 0) {
			dodgeLeft -= Time.deltaTime;
			if (dodgeLeft <= 0)
				box.size = standingSize;
		}
		body.velocity = new Vector2(boostLeft > 0 ? boostSpeed : runSpeed, body.velocity.y);
	}

	/// <summary>
	/// Jumps, only from the ground.
	/// </summary>
	public void YakaJump () {
		if (!isDead && body.velocity.y == 0)
			body.velocity = new Vector2(body.velocity.x, jumpSpeed);
	}

	public void YakaBoost () {
		boostLeft = boostTime;
	}

	/// <summary>
	/// Ducks: the collider is half as high for a while.
	/// </summary>
	public void YakaDodge () {
		box.size = new Vector2(standingSize.x, standingSize.y / 2);
		dodgeLeft = dodgeTime;
	}

	/// <summary>
	/// Only the first kill counts: the run's score is saved for the game over screen, which loads.
	/// </summary>
	public void YakaKill (string cause = "spike") {
		if (isDead)
			return;
		isDead = true;
		body.velocity = Vector2.zero;
		Debug.Log("Yaka killed by " + cause);
		PlayerPrefs.SetInt("CurrentScore", ScoreHandler.GetScore());
		Application.LoadLevel("GameOverScene");
	}
}
