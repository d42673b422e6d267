/*
 * Shows the level-complete screen. On start it displays the saved objective, unlocks the next
 * level, adds 1000 XP, may take the ad turn, resets the bus and nearly stops game time. Each
 * button sets time back to normal, then either reloads the current scene or hands a scene name to
 * the Loading scene through GameConstants.sceneToLoad.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCompleteScript : MonoBehaviour {

	// Use this for initialization
    public Text objText,xpText;
	void Start () {
        objText.text = PlayerPrefs.GetString("Objective");
        if (PlayerPrefs.GetInt("Selected Level") < 10)
        {
            // Unlocks only when the next level is beyond the current count: finishing level 3 with
            // 3 unlocked makes it 4, while replaying level 2 with 4 unlocked changes nothing.
            // Finishing level 10 never raises the count.
            if ((PlayerPrefs.GetInt("Selected Level") + 1) > PlayerPrefs.GetInt("Levels Unlocked"))
                PlayerPrefs.SetInt("Levels Unlocked", PlayerPrefs.GetInt("Levels Unlocked", 1) + 1);
        
        }
		
		GssAdSdk.MelrovikAds.logScreen("Level " + Application.loadedLevel + " Complete");
        
		//Add some XP when level is completed
		PlayerPrefs.SetInt("XP", PlayerPrefs.GetInt("XP")+1000);
		xpText.text = PlayerPrefs.GetInt("XP", 0).ToString("n0");
		
		if(PlayerPrefs.GetInt("Ads",0) != 1) {
            
			ShowAds();
		}
        GameObject.FindGameObjectWithTag("Bus").SendMessage("ResetValues");
        // Scales game time almost to a stop while this screen is up; every button sets it back to
        // 1 before changing scene.
        Time.timeScale = 0.000001f;
	}
	
    public void NextButtonClick()
    {
		transform.root.audio.Play ();
        
        GameConstants.wasInGamePlay = true;
        Time.timeScale = 1;
		// After level 10 there is no next level, so the player goes back to level selection.
		if(PlayerPrefs.GetInt("Selected Level") < 10)
        {
            PlayerPrefs.SetInt("Selected Level", PlayerPrefs.GetInt("Selected Level") + 1);
		}
        else
		{
            Application.LoadLevel("LevelSelectionScene");
            return;
		}
		//Log Events
		GssAdSdk.MelrovikAds.logScreen("Next Level Button Click");
        
        print("selected level name from next ??" + PlayerPrefs.GetInt("Selected Level"));
        // Read after the increment, so subtracting one gives the level just finished: finishing
        // level 2 stores 3 and loads Level6. Values above 3 leave sceneToLoad as it was.
        int  completedLevel = PlayerPrefs.GetInt("Selected Level");
        completedLevel--;
        if (completedLevel == 1)
        {
            GameConstants.sceneToLoad = "Level1";
        }
        else if (completedLevel == 2)
        {
            GameConstants.sceneToLoad = "Level6";
        }
        else if (completedLevel == 3)
        {
            GameConstants.sceneToLoad = "Level9";
        
        }
        Application.LoadLevel("Loading");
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
		
        GssAdSdk.MelrovikAds.logScreen("Level " + Application.loadedLevel + " Restart");
		transform.root.audio.Play ();
        Application.LoadLevel(Application.loadedLevel);
    }

    public void ShowAds()
    {
        // GameConstants.AdShowTime is shared with GameFailScript, so the even/odd turn counts
        // calls from both screens.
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
