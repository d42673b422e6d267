using UnityEngine;

public class rotateAroundCamera : MonoBehaviour {
	public Transform target;
	public float speed = 10;

	// Orbits the target at speed degrees a second, looking at it.
	void Update () {
		Vector3 offset = transform.position - target.position;
		float angle = speed * Time.deltaTime * Mathf.PI / 180;
		float cos = Mathf.Cos(angle), sin = Mathf.Sin(angle);
		transform.position = target.position + new Vector3(offset.x * cos + offset.z * sin, offset.y, offset.z * cos - offset.x * sin);
		transform.LookAt(target);
	}
}
