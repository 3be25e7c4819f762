/*
 * Sets up car or animal mode like a chained checkpoint, but without reparenting, arrow offset,
 * train mode or a running checkpoint count. A player tagged Player or Player1 activates the next
 * checkpoint, or completes the level at the last one.
 */
using UnityEngine;

public class trigger2 : MonoBehaviour {
	public bool isStartPoint;
	public Arrow arrow;
	public GameObject objDilaog;
	public GameObject nextPoint;
	public MoveCar carScript;
	public MoveAnimal animalScript;
	public MoveTrain trainScript;
	public bool isCar;
	public bool isAnimal;
	public bool isTrain;
	public GameObject[] car;
	public GameObject[] animal;
	public Transform pointAnimal;
	// Use this for initialization
	void Start ()
	{
		if (isStartPoint)
		{
			if (isCar)
			{
				carScript.startPoint = this.transform;
			}
			else if (isAnimal)
			{
				animalScript.startPoint = this.transform;
			}
			this.gameObject.SetActive (false);
			nextPoint.SetActive (true);
			// Destroy is deferred to the end of the frame, so the mode setup below also runs for
			// the start point.
			Destroy (this.gameObject);
			
		}
		if (isCar)
		{
			arrow.gameObject.SetActive (true);
			arrow.enabled = true;
			arrow.target = this.transform;
			animalScript.gameObject.SetActive (false);
			trainScript.gameObject.SetActive (true);
			trainScript.enabled = false;
			carScript.car1 = car [0];
			carScript.car2 = car [1];
			carScript.car3 = car [2];
			carScript.gameObject.SetActive (true);
			
		} else
		if (isAnimal)
		{
			arrow.gameObject.SetActive (true);
			arrow.enabled = true;
			arrow.target = this.transform;
			carScript.gameObject.SetActive (false);
			trainScript.gameObject.SetActive (true);
			trainScript.enabled = false;
			animalScript.animal1 = animal [0];
			animalScript.animal2 = animal [1];
			animalScript.animal3 = animal [2];
			animalScript.animal4 = animal [3];
			animalScript.pointAnimal = pointAnimal;
			animalScript.gameObject.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerEnter (Collider other)
	{
		if (other.collider.tag == "Player" || other.collider.tag == "Player1")
		{
			if (nextPoint != null)
			{
				nextPoint.SetActive (true);
				this.gameObject.SetActive (false);
				Destroy(this.gameObject);
				// These lines still execute after Destroy. Reaching any checkpoint here sets the
				// shared trigger value to a fixed 10 and makes the player's rigidbody kinematic.
				GameConstants.trigger = 10;
				other.gameObject.GetComponentInParent<Rigidbody>().isKinematic = true;
			} else
			{
				// With no next point, LevelComplete is stored under the GameOver key and the
				// Gameover scene is loaded.
				PlayerPrefs.SetString ("GameOver", "LevelComplete");
				PlayerPrefs.Save ();
				Application.LoadLevel ("Gameover");
			}
		}
	}
}
