using UnityEngine;

/// <summary>A wagon of the train: runs forward at speed until stopped.</summary>
public class Movement : MonoBehaviour {
	public float speed;

	void Update () {
		transform.position += transform.forward * speed * Time.deltaTime;
	}

	public void Stop () {
		speed = 0;
	}
}
