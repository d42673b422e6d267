/*
 * Runs the level selection screen. It reads how many levels are unlocked, hides the first child of
 * each unlocked level button, and polls for an interstitial ad. Picking an unlocked level copies
 * that level's objective, stop count, passenger count and time limit from the ten-entry tables
 * into PlayerPrefs, then fades into the Level1 scene. The Back button returns the main menu camera
 * to the bus view.
 */
using UnityEngine;
using GSSAndroidInApp;
using UnityEngine.UI;
public class LevelSelectionScript : MonoBehaviour {
    private int totalUnlockedLevels;
    public GameObject watchAdsButton;

    public Transform objectiveDialogs;
    private int selectedLevel;
    private string[] missionObjectives = new string[] { "Pick up worker and drop him at construction area.", 
        "construction needed in the city , pick up the workers and lead them towards location.", 
        "Pick up workers and help them locate the construction area.", 
        "construction needed in the city , pick up the workers and lead them towards location.", 
        "Pick up workers and help them locate the construction area. 5",
        
       "Pick up Cops and drop them at Police Station 6",
        "Pick up Cops and drop them at Crime Scene 7",
        "Pick up Cops and drop them at Police Station",
        "Pick up Cops and drop them at Accident Scene", 
        "Pick up Cops and drop them at Police Station" };
    /// <summary>
    /// These tables and missionObjectives are indexed by level minus one, so each needs ten
    /// entries, one per level.
    /// </summary>
    private int[] busStops = new int[] { 1, 1, 2, 1, 1, 3, 1, 4, 2, 5 };
    private int[] passengers = new int[] { 1, 2, 4, 3, 1, 6, 3, 7, 5, 11 };
    private int[] time = new int[] { 300, 300, 320, 320, 280,205,220,220,210,280 };
	// Use this for initialization
	void Start () {
		
		totalUnlockedLevels = PlayerPrefs.GetInt("Levels Unlocked", 1);
		CheckUnlockedLevels();
        GssAdSdk.MelrovikAds.logScreen("Level Selection Scene");
        AlternateAdCall.CallInterstitialAd("MainMenu");
        // Polls every second after a 0.1 s delay; callChartAds cancels the repeat once an ad has
        // been shown.
        InvokeRepeating("callChartAds", .1f, 1f);
	}
   
    void callChartAds()
    {
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
           
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
            CancelInvoke("callChartAds");
        }
        else
        {
            // When no ad is ready, a cache request is made so that a later poll can find one.
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);

        }
    }
	void CheckUnlockedLevels() {
		
		
		Transform levels = transform.FindChild("Levels");
		
		for(int i=1; i<10; i++) {
			// Items 1..9 count as unlocked when their index is below the count: with 3 levels
			// unlocked, items 1 and 2 lose their first child. Item 0 is never touched.
			if(i < totalUnlockedLevels) {
				Transform levelItem = levels.GetChild(i);
				levelItem.GetChild(0).gameObject.SetActive(false);
			}
		}
	}
	
	void ButtonsAnimation()
	{
		Transform levels = transform.FindChild("Levels");
		for(int i=0; i<10; i++)
		{
			// Items 0–3 move to y 144, items 4–7 to -23 and items 8–9 to -185, in local
			// coordinates over 0.4 s.
			float toPosition = 144;
			if(i <= 3) {
				toPosition = 144;
			}
			else if(i <= 7) {
				toPosition = -23;
			}
			else {
				toPosition = -185;
			}
			
			iTween.MoveTo(levels.GetChild(i).gameObject,iTween.Hash("y", toPosition, "time", 0.4f, "islocal", true));
		}
	}
    public void WatchAdButtonClick()
    {
      
    }

    public void BackButtonClick() {
		GameObject.Find("MainMenuScript").GetComponent<MainMenuScript>().SendMessage("moveCameraToTrucks");
        
	

        // Clears the bus screen's flag so it stops aiming the camera at a bus and disabling
        // MainMenuScript.
        GameObject.Find("CanvasTruckSelect").GetComponent<BusSelectionScript>().toMmove = false;
    }
	public void LevelButtonClick(int levelNum) {
        // Levels above the unlocked count are ignored: with 2 unlocked, a click on level 3 does
        // nothing.
        if (levelNum > totalUnlockedLevels)
            return;
        
print ("lecell is ?? "+ levelNum);
		selectedLevel = levelNum;
		PlayerPrefs.SetInt("Selected Level", levelNum);
		
		GetLevelData();
		
		// The menu music is destroyed, while BgSound is kept across the scene load.
		Destroy(GameObject.FindGameObjectWithTag("Music"));
		GameConstants.sceneToLoad = "Level1";
        GssAdSdk.MelrovikAds.destroyBanners();
		DontDestroyOnLoad(GameObject.Find("BgSound"));
		// Every level starts the Level1 scene; the chosen level reaches it only through the
		// PlayerPrefs written above.
		AutoFade.LoadLevel("Level1",0.5f,0.5f,Color.black);
	}
	
	public void GetLevelData() {
		 // Reads the level back with a default of 1 and writes it again so the key exists. Values
		 // outside 1..10 would index past the tables and throw.
		 selectedLevel = PlayerPrefs.GetInt("Selected Level", 1);
		PlayerPrefs.SetInt("Selected Level", selectedLevel);
		PlayerPrefs.SetString("Objective", missionObjectives[selectedLevel-1]);
		PlayerPrefs.SetInt("Bus Stops Count", busStops[selectedLevel - 1]);
		PlayerPrefs.SetInt("Passengers Count", passengers[selectedLevel-1]);
		PlayerPrefs.SetInt("Level Time", time[selectedLevel-1]);
	}
	
    public void incentivizeUsers() {

	}
		
    void OnApplicationPause(bool pause) {
  		

    }

    void OnApplicationResume() {
		

    }
    
    void OnApplicationQuit() {
		
        Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
        GssAdSdk.MelrovikAds.onApplicationQuit();
    }
}
