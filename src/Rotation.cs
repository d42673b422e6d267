/*
 * Runs an on-screen steering wheel for a car. Drags, arrow keys or the button methods build up a
 * rotation angle, total, in degrees. OnDrag and OnGUI clamp it to ±270, OnGUI draws the wheel
 * texture rotated by it, and Update passes total divided by the controller's divider to steer.
 * Start must run first to load the texture, lay out both rectangles and find the camera. Pointer
 * input runs OnDown, then OnDrag each frame, then OnUp; in the editors it comes from keyboard and
 * mouse, elsewhere from touches.
 */
using UnityEngine;
using System;

public class Rotation : MonoBehaviour {
	public static bool stopsteer=true;
	public Camera hcamera;
	bool flag;
	bool isMouseUp;
	Rect steeringRect;
	Rect steeringRect2;
	public Texture2D texture_steering;
	float stx;
	float sty;
	CarController carScript;
	Vector2 p1;
	Vector2 p2;
	float angle2;
	float angle1;
	float total;
	float prevtotal;
	bool isClockwise;
	bool isPaused;
	RuntimePlatform platform;
	RaycastHit hit;
	RaycastHit hit2;
	int steeringTouchPoint;

	void Pause(bool val)
	{
		isPaused = val;
	}

	void Start() {
		texture_steering = (Texture2D)Resources.Load ("steering", typeof(Texture2D));
		sty=Utils.getY(360);
		stx=Utils.getX(20);
		flag=false;
		carScript=transform.GetComponent("CarController") as CarController;

		// A larger hit area than the drawn wheel, starting at x 0; isInBounds uses it to accept
		// touches.
		steeringRect2 = new Rect (0, sty - 20, Utils.getX (texture_steering.width + 60), Utils.getY (texture_steering.height + 140));
			

		platform=Application.platform;
			carScript = transform.GetComponent ("CarController") as CarController;
			sty = Utils.getY (360);
			stx = Utils.getX (20);
			steeringRect = new Rect (stx, sty, Utils.getX (texture_steering.width), Utils.getY (texture_steering.height));

		for (int i=0; i<Camera.allCameras.Length; i++) {
		if (Camera.allCameras[i].name=="hcamera"){
				hcamera=Camera.allCameras[i];
			}
		}
	}
	public void leftClick(){
		isMouseUp=false;
		// Adds a fixed 160 degrees without clamping, so steer can go past the ±270 range until
		// OnGUI clamps total.
		total+=-160;
		carScript.steer=total/carScript.divider;
		print("2");
	}
	public void RightClick(){
		print("1");
		total+=160;
		carScript.steer=total/carScript.divider;
	}
	public void Idle(){
		print ("3");
		// Steer keeps its old value until the next Update recomputes it from total.
		total = 0;
	}
	void Update () {
		if (!isPaused) {
			carScript.steer = total / carScript.divider;
			Ray ray;
			int touchCount = Input.touchCount;
			ray=hcamera.ScreenPointToRay(Input.mousePosition);
			// Only the two editors use keyboard and mouse. Every other platform takes the touch
			// branch.
			if (platform == RuntimePlatform.OSXEditor || platform==RuntimePlatform.WindowsEditor) {
				if (Input.GetAxis ("Horizontal") > 0) {
					isMouseUp = false; 
					total += Input.GetAxis ("Horizontal") * 8; 
					print ("afa" + Input.GetAxis ("Horizontal") * 8);
					carScript.steer = total / carScript.divider; 
					print("nani1");
					}
				if (Input.GetAxis ("Horizontal") < 0) {
					isMouseUp = false;
					total += Input.GetAxis ("Horizontal") * 8;
					print ("aefef" + Input.GetAxis ("Horizontal") * 8);
					carScript.steer = total / carScript.divider;
					print("nani2");
				}
				if (Input.GetMouseButtonDown (0))
					OnDown (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
				if (Input.GetMouseButton (0))
					OnDrag (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
				else if (Input.GetMouseButtonUp (0))
					OnUp ();
			}
			else{
				// With no fingers down, the wheel is released.
				if(touchCount==0){
					OnUp();
				}
				for(int i=0;i<Input.touchCount;i++){
					Touch t =Input.GetTouch(i);
					ray=hcamera.ScreenPointToRay(t.position);
					if(t.phase==TouchPhase.Began && isInBounds(t.position)){
						OnDown (t.position);
						// Stores the touch's index in this frame, not its fingerId, and Ended and
						// Canceled are matched against that index.
						steeringTouchPoint=i;
					}
					if(t.phase==TouchPhase.Moved && isInBounds(t.position)){
						OnDrag (t.position);
					}
					else if(t.phase==TouchPhase.Ended){
						if(i==steeringTouchPoint){
							OnUp();
						}
					}	
					else if(t.phase==TouchPhase.Canceled && i==steeringTouchPoint){
						OnUp();
					}
				
				}
		}
	}
	}

	bool isInBounds(Vector2 position){
		// Input positions have their origin at the bottom left and GUI rects at the top left, so y
		// is flipped before the test.
		Vector2 pos =new Vector2 (position.x, Screen.height - position.y);
		return steeringRect2.Contains (pos);
	}

	void OnDown(Vector2 touch)
	{
		isMouseUp = false;
		p1 = touch;
		// The wheel's centre, moved into input coordinates by flipping y, so it matches the
		// pointer position.
		angle1= GetAngleOfLineBetweenTwoPoints(new Vector2(stx+steeringRect.width/2, Screen.height-sty-steeringRect.height/2), p1);
	}
	
	void OnDrag(Vector2 touch)
	{

		angle2 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx+steeringRect.width/2, Screen.height-sty-steeringRect.height/2), touch);
		// The angle swept since the last point, kept within -180..180; a clockwise drag turns right.
		float swept = angle1 - angle2;
		// Example: angle1 170 and angle2 -170 give 340, which becomes -20, a small
		// counterclockwise move rather than a near full turn.
		if(swept > 180)
		{
			swept -= 360;
		}
		if(swept < -180)
		{
			swept += 360;
		}
		total += swept;

		if(total > 270)
		{
			total = 270;
		}
		if(total < -270)
		{
			total = -270;
		}

		// Truncating to whole degrees means moves under one degree do not update isClockwise.
		int angle1int = (int)angle1;
		int angle2int = (int)angle2;
		if(angle1int != angle2int)
		{
			if(total >= prevtotal)
			{
				isClockwise = true;
			}
			else if(total <= prevtotal)
			{
				isClockwise = false;
			}
		}

		// The next drag step is measured from this point.
		angle1 = angle2;
		p1 = touch;
	}
	
	void OnUp()
	{
		angle1 = angle2;
		isMouseUp = true;
	}
	
	float GetAngleOfLineBetweenTwoPoints(Vector2 p1, Vector2 p2)
	{
		float xDiff = p2.x - p1.x;
		float yDiff = p2.y - p1.y;
		// Degrees from -180 to 180, counterclockwise from the positive x axis.
		return Mathf.Atan2(yDiff, xDiff) * (180 / Mathf.PI);
	}
	
	
	void OnGUI() {
		if(transform)
		{
			if(total > 270)
			{
				total = 270;
			}
			if(total < -270)
			{
				total = -270;
			}

			GUI.color = new Color32 (255, 255, 255, 150);
			GUI.depth = 2;
			GUI.color = new Color32 (255, 255, 255, 255);
			// Rotates the GUI drawing that follows by total degrees around the wheel's centre in
			// GUI coordinates.
			GUIUtility.RotateAroundPivot(total, new Vector2(stx+steeringRect.width/2, sty+steeringRect.height/2));
			// Static and shared by all instances; when false only the drawing is skipped, and
			// steering input still works.
			if (stopsteer) {
				GUI.DrawTexture (steeringRect, texture_steering);
			}
		}
	}
	
}
