using UnityEngine;
using System.Collections;

public class AutoFade : MonoBehaviour {
	private Texture2D texture = new Texture2D(1, 1);
	private Color color;
	private float alpha;

	// Fades the screen to color, loads the level, fades back in and removes itself.
	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color) {
		GameObject fade = new GameObject("AutoFade");
		DontDestroyOnLoad(fade);
		AutoFade script = fade.AddComponent<AutoFade>();
		script.color = color;
		script.StartCoroutine(script.Fade(level, fadeOutTime, fadeInTime));
	}

	IEnumerator Fade(string level, float fadeOutTime, float fadeInTime) {
		while (alpha < 1) {
			alpha += Time.deltaTime / fadeOutTime;
			yield return null;
		}
		Application.LoadLevel(level);
		yield return null;
		while (alpha > 0) {
			alpha -= Time.deltaTime / fadeInTime;
			yield return null;
		}
		Destroy(gameObject);
	}

	void OnGUI () {
		GUI.color = new Color(color.r, color.g, color.b, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
	}
}
