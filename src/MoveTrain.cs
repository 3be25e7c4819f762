using UnityEngine;

/// <summary>The train; its children are the wagons, and checkpoints switch it on and off.</summary>
public class MoveTrain : MonoBehaviour {
}
