/*
 * Runs a chain of checkpoints for car, animal or train levels. Each checkpoint points the arrow at
 * itself and switches on the matching movement script. When a player touches it, it activates the
 * next checkpoint and removes itself. A start point hands its transform to the movement script and
 * passes straight on to the following checkpoint. Progress goes out through GameConstants.trigger,
 * and a checkpoint with no next point ends the level.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {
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
	/// <summary>
	/// Checkpoint counter that is incremented on a player hit and copied to GameConstants.trigger,
	/// so an inspector value of 3 publishes 4.
	/// </summary>
	public int triggerPoint;
	public Movement[] train;
	// Use this for initialization
	void Start () {
		if(isStartPoint){
			if(isCar){
				carScript.startPoint = this.transform;
			}
			else if(isAnimal){
				animalScript.startPoint = this.transform;
			}
			this.gameObject.SetActive(false);
			nextPoint.SetActive(true);
			// Destroy takes effect after the current frame, so the mode setup below still runs for
			// the start point.
			Destroy(this.gameObject);

		}
		else if(!isTrain){
			// Non-train checkpoints are parented to the fifth train element so they move along
			// with it.
			this.transform.parent = train[4].transform ;
		}
		if(isCar){
			arrow.gameObject.SetActive(true);
			arrow.enabled = true;
			arrow.target = this.transform;
			arrow.transform.position = new Vector3 (arrow.transform.position.x , arrow.transform.position.y-0.3f , arrow.transform.position.z);
			animalScript.gameObject.SetActive(false);
			// The train object stays active but its MoveTrain component is disabled in car and
			// animal modes.
			trainScript.gameObject.SetActive(true);
			trainScript.enabled = false;
			carScript.car1 = car[0];
			carScript.car2 = car[1];
			carScript.car3 = car[2];
			carScript.gameObject.SetActive(true);
			// GameConstants.trigger starts at 1 in car levels (set by the start point) and is then
			// overwritten by each reached checkpoint's triggerPoint.
			if(isStartPoint){
				GameConstants.trigger = 1; 
			}
		}
		else if (isAnimal) {
			arrow.gameObject.SetActive(true);
			arrow.enabled = true;
			arrow.target = this.transform;
			carScript.gameObject.SetActive(false);
			trainScript.gameObject.SetActive(true);
			trainScript.enabled = false;
			animalScript.animal1 = animal[0];
			animalScript.animal2 = animal[1];
			animalScript.animal3 = animal[2];
			animalScript.animal4 = animal[3];
			animalScript.pointAnimal = pointAnimal;
			animalScript.gameObject.SetActive(true);
		} 
		else {
			// Train mode hides the arrow, enables the train script and switches off the car and
			// animal objects.
			arrow.gameObject.SetActive(false);
			arrow.enabled = false;
			trainScript.gameObject.SetActive(true);
			trainScript.enabled = true;
			carScript.gameObject.SetActive(false);
			animalScript.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other){
		if(other.collider.tag == "Player" || other.collider.tag == "Player1" || other.collider.tag == "Player2"){
			if(nextPoint != null){
				if(other.collider.tag == "Player"){
					other.gameObject.GetComponentInParent<Rigidbody>().isKinematic= true;
					// The player's grandparent is snapped onto the checkpoint at height 2 and
					// parented under the train's fifth child, so it rides with the train.
					other.transform.parent.parent.position = new Vector3(this.transform.position.x,2,this.transform.position.z);
					other.transform.parent.parent.parent = trainScript.transform.GetChild(4);
					other.transform.parent.parent.localRotation = Quaternion.identity;
					triggerPoint++;
					GameConstants.trigger = triggerPoint;
				}
				else if(other.collider.tag == "Player1"){
					other.gameObject.GetComponent<Animation>().CrossFade("idle");
					other.gameObject.GetComponent <Rigidbody>().isKinematic = true;
					other.gameObject.GetComponent<CharacterController>().enabled = false;
					other.gameObject.GetComponent<Gorrila> ().enabled = false;
					other.transform.position = new Vector3(this.transform.position.x, 1.25f , this.transform.position.z);
					other.transform.parent = trainScript.transform.GetChild(4);
					other.transform.localRotation = Quaternion.identity;
					triggerPoint++;
					GameConstants.trigger = triggerPoint;
				}
				else{
					// A Player2 tag stops every Movement in the train array instead of moving the
					// player.
					foreach(Movement tmp in train){
						tmp.Stop();

					}
				}
				nextPoint.SetActive(true);
				this.gameObject.SetActive(false);
				Destroy(this.gameObject);
			}
			else{
				// Without a next point this is the last checkpoint, so the level is recorded as
				// complete before loading Gameover.
				PlayerPrefs.SetString("GameOver" , "LevelComplete");
				PlayerPrefs.Save();
				Application.LoadLevel("Gameover");
			}
		}
	}
}
