using UnityEngine;

public class MapCameraScript : MonoBehaviour {
    public Transform bus;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Rolls the map around its view axis to follow the bus heading, keeping its own x and y.
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, bus.localEulerAngles.y);
	}
}
