/*
 * Drives a CharacterController from an on-screen joystick. Each frame Update turns the larger
 * absolute joystick axis into speed, moves along the facing direction (backward when y is
 * negative), yaws by the x value and adds vertical motion from a jump value that gravity pulls
 * down. Jumps come from a button callback or the "Jump" input; they set that value, push
 * GorrilaObject's rigidbody up and play an attack animation. A downward ray then looks for
 * "water", where time is slowed to 0.9 and Update ramps it back to 1.
 */
using UnityEngine;
using System.Collections;
[RequireComponent (typeof(CharacterController)) ]

public class Gorrila : MonoBehaviour {
	public GameObject moveJoystickObject;
	private JoyStick moveJoystick;
	public GameObject GorrilaObject;
	private float finalSpeed;

	public float speed = 5.0f;
	public float Attackspeed = 1.0f ;
	private bool canJump = true;
	private CharacterController character;
	private Vector3 moveDirection = Vector3.zero;
	public float radius = 5.0f;
	private Vector3 velocity;
	private int hitCount;
	private float distance;
	int enemyLayer;
	GameObject[] List_of_Animals;
	public Camera cam1;
	public Camera cam2;

	public GameObject newhealth;
	public int chek;
	public GameObject hunter;
	public Vector3 stuff;

	public GameObject camera;
	public AudioClip clickSound;
	AudioSource mainAudioSource;
	// Use this for initialization
	
	void Start ()
	{
		isJumped = false;

		mainAudioSource = camera.GetComponent<AudioSource> ();

		moveJoystick = moveJoystickObject.GetComponent<JoyStick> ();

		character = GetComponent<CharacterController>();

		enemyLayer = 1 << LayerMask.NameToLayer("ShipsLayer");
	
		}
	public void JumbButton_OnClick(GameObject sender)
	{ 
	
		if (moveJoystick.joystickEnabled) {
			mainAudioSource.PlayOneShot (clickSound);
			moveDirection.y = Attackspeed;
			GorrilaObject.rigidbody.AddForce (Vector3.up * 5000f);
			GorrilaObject.animation.CrossFade ("Attack Head Left");
		}
	}
	
	// Update is called once per frame
	void  Update()
	{
	
		
		Vector2 xyValue = new Vector2 (Mathf.Abs (moveJoystick.GetPosition().x), Mathf.Abs (moveJoystick.GetPosition().y));
		// For joystick (0.3, -0.8) and speed 5, finalSpeed is 4.
		finalSpeed =speed * (xyValue.x > xyValue.y ? xyValue.x : xyValue.y);
		if(Time.timeScale < 1.0f) {
			// From 0.9 this goes 0.93, 0.96, 0.99, then clamps at 1 on the fourth frame.
			Time.timeScale = Time.timeScale + 0.03f;
			if(Time.timeScale > 1.0f) { 
				Time.timeScale = 1.0f; 
			}
		}
		Vector3 forward =this.transform.TransformDirection(Vector3.forward);
		//for reverse
		if (moveJoystick.GetPosition ().y < 0) {
			character.SimpleMove(forward *-finalSpeed);
		}
		else character.SimpleMove(forward  *finalSpeed);

		// Turns x times 2 degrees per frame, not scaled by deltaTime, so turning speed follows
		// frame rate.
		transform.Rotate (0, moveJoystick.GetPosition().x * 2 , 0);
		if( Input.GetButtonDown("Jump") ){
			moveDirection.y = Attackspeed ;
			GorrilaObject.rigidbody.AddForce (Vector3.up * 5000f);
			GorrilaObject.animation.CrossFade ("Attack Head Left");
		}
	
		// With Attackspeed 1 the vertical value reaches zero after about 0.077 seconds of gravity
		// at 13 per second squared.
		moveDirection.y -= 13.0f * Time.deltaTime;
		
		
		// This second move adds the vertical value on top of SimpleMove's ground movement in the
		// same frame.
		character.Move(moveDirection * Time.deltaTime);
		
		//***  Animation Conditions

		if(Mathf.Abs (moveJoystick.GetPosition ().y) >0){
			// Waits until vertical motion is no longer rising, so the walk animation does not cut
			// off the attack animation mid-jump.
			if(moveDirection.y <= 0 ){
				GorrilaObject.animation.CrossFade ("walk");
			}

            Debug.Log("Walk Animation");
		}
		else if(moveJoystick.GetPosition ().y == 0  && isJumped == false) 
		{
			if(moveDirection.y <= 0 ){
				GorrilaObject.animation.CrossFade ("idle");
			}

            Debug.Log("idle Animation");
		}
		RayCastWater_Colision();
	}
	bool isJumped;
	public float CastLen;
	RaycastHit hit;
	//******** Checking objects
	public bool CheckRaycasting()
	{
		// The 5-unit offset is along world x, while the 6-unit ray points along local forward.
		Vector3 pos = new Vector3 (transform.position.x - 5, transform.position.y + 2.0f, transform.position.z)  ;
		Debug.DrawRay (pos, transform.forward * 6, Color.red);
		if(Physics.Raycast (pos,  transform.TransformDirection(Vector3.forward), out hit, 6))
		{
			Debug.Log ("Corocdile_ray hit object:"+ hit.transform.name);
			if( hit.transform.tag == "Hurdle" || hit.transform.tag == "Enemy"){
				
				   Debug.Log ("Rayyyyyyyyyyyyyyyyyyyyyyyyyy");
					GorrilaObject.animation.Play ("Attack Head Left");
				
				return true;

			}
		}

		return false ;
	}

	public bool RayCastWater_Colision()
	{
		// Starting 0.45 up and reaching 2.5 down, the ray finds surfaces up to 2.05 below the
		// pivot.
		Vector3 pos = new Vector3 (transform.position.x, transform.position.y + .45f, transform.position.z)  ;
		
		if(Physics.Raycast (pos,  transform.TransformDirection(Vector3.down), out hit, 2.5f))
		{
			Debug.Log ("ray hit object:"+ hit.transform.name);
			if( hit.transform.tag == "water"){
				
				
				
				// Joystick y values above 0 but below 0.5 in magnitude match neither branch and
				// return false.
				if (Mathf.Abs (moveJoystick.GetPosition ().y) >= 0.5f) {
					GorrilaObject.animation.CrossFade ("idle");
					
					Time.timeScale = .9f; 
					return true;
				}
				
			}
			if( hit.transform.tag == "water"){
				
				
				
				if (moveJoystick.GetPosition ().y == 0) {
					GorrilaObject.animation.CrossFade ("Walk Back");
					Time.timeScale = .9f; 
					return true;
				}
				
			}
		}
		
		return false ;
		}
	IEnumerator Camera_Change()
	{
		GorrilaObject.animation.Play ("Attack Head Right"); 
		GorrilaObject.animation.PlayQueued ("Eating");
		cam1.enabled = false;
		cam2.enabled = true;
		yield return new WaitForSeconds (1);
		cam2.enabled = false;
		cam1.enabled = true;
	}

}
