using UnityEngine;

/// <summary>
/// Holds a static flag and a script reference. It has no per-frame behaviour.
/// </summary>
public class DashBoardHide : MonoBehaviour {
    public static bool nabeel=false;
    public GameObject script;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
