/*
 * Makes the object pulse in size: Update eases its scale toward a maximum or a minimum set from
 * its starting scale, and ChangeFlag reverses direction whenever either one is reached.
 */
using UnityEngine;

public class destAnimation : MonoBehaviour {
	
	private Vector3 MaxScale;
	private Vector3 MinScale;
	private bool Down;
	private float speed;

	// Use this for initialization
	void Start () {
		// For a starting scale of (1,1,1), MinScale is (0,0,0) and MaxScale is (2,2,2).
		MinScale = new Vector3(transform.localScale.x - 1f, transform.localScale.y - 1f, transform.localScale.z - 1f);
		MaxScale = new Vector3(transform.localScale.x * 2, transform.localScale.y * 2, transform.localScale.z * 2);
		speed = 12.0f;
	}
	
	// Update is called once per frame
	void Update () {
		ChangeFlag ();
		if (!Down) {
			transform.localScale = Vector3.Lerp(transform.localScale, MaxScale, Time.deltaTime * speed);
		} else {
			transform.localScale = Vector3.Lerp(transform.localScale, MinScale, Time.deltaTime * speed);
		}
	}

	void ChangeFlag(){
		// Unity's Vector3 equality is approximate, so the eased scale can count as having reached
		// a target.
		if (transform.localScale == MaxScale) {
			Down = true;
		}
		if (transform.localScale == MinScale) {
			Down = false;
		}
	}
}
