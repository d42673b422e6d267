using UnityEngine;

public class GrassColissionScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Only logs whatever enters, which requires a trigger collider.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {

        print("collison nae ?" + other.gameObject.name);
    }
}
