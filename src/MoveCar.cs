using UnityEngine;

/// <summary>The car level's driver; checkpoints hand it the respawn point and the cars.</summary>
public class MoveCar : MonoBehaviour {
	public Transform startPoint;
	public GameObject car1, car2, car3;
}
