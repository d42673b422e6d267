using UnityEngine;

public class CarController : MonoBehaviour {
	public float steer;
	// Rotation turns the wheel up to 270 degrees each way, so steer runs from -1 to 1.
	public float divider = 270;

	void ResetValues () {
		steer = 0;
	}
}
