/*
 * Shows the level-failed screen. It displays the saved objective, logs the failure, may take the
 * ad turn and nearly stops game time. Its buttons set time back to 1 before going to the main menu
 * through the Loading scene or reloading the current level.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameFailScript : MonoBehaviour {



    public Text objText;
	void Start () {
        objText.text = PlayerPrefs.GetString("Objective");
		GssAdSdk.MelrovikAds.logScreen("Level " + Application.loadedLevel + " failed");
    
		if(PlayerPrefs.GetInt("Ads",0) != 1) {
            
			ShowAds();
		}
        Time.timeScale = 0.00001f;
	}

    public void MainMenuButtonClick()
    {
        Time.timeScale = 1;
		transform.root.audio.Play ();
        GameConstants.sceneToLoad = "MainMenu";
        Application.LoadLevel("Loading");
    }

    public void RestartButtonClick()
    {
        Time.timeScale = 1;
        
		
		GssAdSdk.MelrovikAds.logScreen("Level " + Application.loadedLevel + " Failed Restart");
        
		transform.root.audio.Play ();
        Application.LoadLevel(Application.loadedLevel);
    }

    public void ShowAds()
    {
        // Same even/odd counter as GameCompleteScript; it advances on every call.
        int nextAd = GameConstants.AdShowTime % 2;
        if (nextAd == 0)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
            }
        }
        else
        {
        }
        GameConstants.AdShowTime++;
    }
}
