using UnityEngine;

/// <summary>The animal level's driver; checkpoints hand it the respawn point, the animals and their point.</summary>
public class MoveAnimal : MonoBehaviour {
	public Transform startPoint;
	public Transform pointAnimal;
	public GameObject animal1, animal2, animal3, animal4;
}
