/*
 * Shows the objective screen for the level stored in "Selected Level". It writes that level's
 * objective text, stop count and passenger count into PlayerPrefs and leaves only that level's
 * dialog child active. Its Start button loads the scene "Level" plus the number through the
 * Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class ObjectiveScript : MonoBehaviour {
    private int selectedLevel;
    public Transform objectiveDialogs;
    /// <summary>
    /// Indexed by level minus one, with ten entries for levels 1..10.
    /// </summary>
    private string[] missionObjectives = new string[] { "Pick 10 Policemen", "Find Gold Chest", "Kill 4 Hunters", "Kill 6 Fishermen", "Find 3 Gold Chest", "Destroy 3 Boats", "Destroy 6 Boats", "Destroy 6 Jet Skis", "Destroy 9 Jet Skis", "Kill 15 Fishermen" };
    private int[] busStops = new int[] { 1, 1, 4, 6, 3, 3, 6, 6, 9, 15 };
    private int[] passengers = new int[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
	// Use this for initialization
	void Start () {
        Text text = transform.FindChild("Objective Text").GetComponent<Text>();
        selectedLevel = PlayerPrefs.GetInt("Selected Level", 1);
        text.text = missionObjectives[selectedLevel - 1];
        // LevelSelectionScript.GetLevelData writes these same keys from its own tables; whichever
        // runs last decides the stored values.
        PlayerPrefs.SetString("Objective", missionObjectives[selectedLevel - 1]);
        PlayerPrefs.SetInt("Bus Stops Count", busStops[selectedLevel - 1]);
        PlayerPrefs.SetInt("Passengers Count", passengers[selectedLevel - 1]);
        ShowObjDialog();
		
		//log screen
		GssAdSdk.MelrovikAds.logScreen("ObjectiveScene");
	}
    public void ShowObjDialog() {

        for (int i = 0; i < objectiveDialogs.childCount; i++)
        {
            // Hides every dialog child except the one at level minus one: level 4 keeps child 3.
            if ((selectedLevel - 1) != i)
            {
                objectiveDialogs.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
	public void StartButtonClick()
	{
		audio.Play();
		Destroy(GameObject.Find("Music"));
        // Scene names follow "Level" plus the number, so level 7 loads "Level7".
        GameConstants.sceneToLoad = "Level" + selectedLevel ;
		GssAdSdk.MelrovikAds.logScreen("Load Level " + GameConstants.sceneToLoad);    
	    Application.LoadLevel("Loading");
	}

    public void BackButtonClick() {
		
		audio.Play ();
        Application.LoadLevel("LevelSelectionScene");
	}
    void OnApplicationQuit() {
		
        Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
        GssAdSdk.MelrovikAds.onApplicationQuit();
    }
}
