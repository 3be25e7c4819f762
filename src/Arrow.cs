using UnityEngine;

/// <summary>Points the player at the checkpoint to reach next.</summary>
public class Arrow : MonoBehaviour {
	public Transform target;

	void Update () {
		if (target != null) {
			transform.LookAt (target);
		}
	}
}
