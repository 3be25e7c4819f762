using UnityEngine;

public class EndingPosition : MonoBehaviour {

	public static int CarCounter =0;
	public static int animalCounter = 0;
	public static bool checkCar = false;

	// Use this for initialization
	void Start () {
		// Statics survive scene reloads, so this flag is reset here but CarCounter is not.
		checkCar = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other) 
	{
		if(other.collider.tag =="Player"){
			CarCounter ++;
			checkCar = true;

		}
	}
	
	
}
