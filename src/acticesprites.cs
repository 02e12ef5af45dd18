using UnityEngine;

/// <summary>
/// Time bonus target: when the ball hits it, it adds 10 seconds to the game timer, then spins and
/// rises away.
/// </summary>
public class acticesprites : MonoBehaviour 
{
	public static bool time_sprite_bool = false;
	public bool forTimerAnim;
	private float speed;

	public GameObject particleEffects;
	public static bool forParticleEffects_false;

	// Use this for initialization
	void Start () 
	{
		speed = 100f;
		// The two statics are shared by every instance and reset whenever any instance starts.
		time_sprite_bool = false;
		forTimerAnim = false;
		forParticleEffects_false = false;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (forTimerAnim) 
		{
			transform.Translate (0, Time.deltaTime * 1.2f, 0);
			transform.Rotate (0,  Time.deltaTime * speed, 0);
		}

	
	}

	public void OnTriggerEnter(Collider cc)
	{
		if (cc.gameObject.tag == "Ball") 
		{

			// Turns off the Animator so the scripted rise and spin in Update is not overridden.
			GetComponent<Animator>().enabled = false;
			Instantiate(GameController.instance.timerPlus,new Vector3(0,17.5f,0),Quaternion.identity);
			Instantiate(particleEffects,transform.position,Quaternion.identity);
			forParticleEffects_false = true;
			forTimerAnim = true;
			GamePlaySound.instance.gamePlayS [2].Play ();
			// Each trigger entry adds 10 seconds, with no guard against the same ball hitting
			// twice.
			GameController.game_timer+= 10;
		} 

	}
}
