using UnityEngine;

public class Utils {
	// The scripts were laid out on an 800x480 screen; these scale a length to the real one.
	public static float getX(float x) {
		return x * Screen.width / 800f;
	}

	public static float getY(float y) {
		return y * Screen.height / 480f;
	}
}
