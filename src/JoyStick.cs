using UnityEngine;

/// <summary>On-screen stick; its deflection comes from the "Horizontal" and "Vertical" input axes.</summary>
public class JoyStick : MonoBehaviour {
	public bool joystickEnabled = true;

	public Vector2 GetPosition () {
		return new Vector2 (Input.GetAxis ("Horizontal"), Input.GetAxis ("Vertical"));
	}
}
