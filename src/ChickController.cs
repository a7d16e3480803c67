/*
 * Pickup that bobs up and down, drifts left and despawns once it is 20 units behind the camera.
 * Touching the object tagged "YakaPlayer" spawns particles, raises the static chicks count saved
 * in PlayerPrefs, plays a sound unless muted and increments an achievement.
 */
using UnityEngine;
using DG.Tweening;

public class ChickController : MonoBehaviour
{
    private YakaPlayer playerScript;
    public ParticleSystem ChickParticle;
    public AudioClip ChickPickup;
    public static int chicks;
    public float chickenSpeed = 1f;

    // Use this for initialization
    void Start()
    {
        DOTween.Init();
        // A loop count of -1 repeats forever: it rises 1 unit over 1 second, then falls back.
        transform.DOMoveY(transform.position.y + 1, 1).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);

        playerScript = GameObject.Find("YakaPlayer").GetComponent<YakaPlayer>();
        // Reloading the saved count keeps the static counter in step with the stored value.
        chicks = PlayerPrefs.GetInt("chicks");
        Debug.Log("chicks " + chicks);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.left * chickenSpeed, Space.World);

        if((Camera.main.transform.position.x - transform.position.x) > 20){
         Destroy(this.gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D col){
        if(col.gameObject.tag == "YakaPlayer"){
            Instantiate(ChickParticle, transform.position, Quaternion.identity);
            chicks++;
            PlayerPrefs.SetInt("chicks", chicks);
            // Destroy takes effect at the end of the frame, so the sound and achievement calls
            // below still run.
            Destroy(this.gameObject);

            if(PlayerPrefs.GetString("SoundMute") != "mute")
                AudioSource.PlayClipAtPoint(ChickPickup, Camera.main.transform.position);

            LBManager.getInstance().IncrementAchievement("ACHIEVEMENT_ID_CHICK_COLLECTOR", 1);
        }
    }
}
