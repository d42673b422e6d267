/*
 * Drives the main menu camera as a three-state machine. In Update, cameraStatus picks every frame
 * whether the camera eases toward the main spot, the level selection spot or the bus selection
 * spot, and each move leaves only one of the three menu camera objects active. Other screens
 * switch state by sending moveCameraToLevel or moveCameraToMain, which set cameraStatus so that
 * Update carries on. Start also keeps one music object alive across scenes, and a remove-ads
 * purchase sets the Ads flag that the result screens read.
 */
using UnityEngine;
using GssAdSdk;

using GSSAndroidInApp;
using UnityEngine.UI;
public class MainMenuScript : GSSNetworkHandlerDelegate , IinAppPurchaseEvents{



    public GameObject music;
    public GameObject removeAdsButton;
	
	public GameObject MainCamera;
	public GameObject LevelCamera;
	public GameObject TruckCamera;
	public GameObject CameraMain;
	private enum canMove {isMain, isLevel, isTruck };

	private Vector3 cameraPosition;

	private canMove cameraStatus;
	
	// Use this for initialization
	
	void Start () {
		
		// Resets the shared bus choice so the bus view opens on bus 1.
		BusSelectionScript.selectedBusNum  = 1;

		cameraStatus = canMove.isMain;
		Application.targetFrameRate = 60;
	
		
		if (!GameObject.Find("Music"))
        {
            GameObject clone = Instantiate(music, Vector3.zero, Quaternion.identity) as GameObject;
            // The clone takes the prefab's name without "(Clone)", so the Find("Music") below can
            // locate it; this expects the prefab to be named Music.
            clone.name = music.name.Replace("(Clone)", string.Empty);
        }
        // Keeps the music object across scene loads; the check above prevents a second copy when
        // the menu is reloaded.
        DontDestroyOnLoad(GameObject.Find("Music"));
		
		//Continue from level menu
		if(GameConstants.isGameComp == 1) {
			// An isGameComp of 1 opens the menu straight in the level view; it is set to 2
			// afterward, so this happens only once per value of 1.
			cameraStatus = canMove.isLevel;
		}
		GameConstants.isGameComp = 2;
	   //If its purchased
		if(PlayerPrefs.GetInt("Ads",0) == 1)
		{
            
			removeAdsButton.SetActive(false);
			// With ads removed, Start ends here and skips the screen log and the capture of the
			// camera's start position.
			return;
		}

		else
		{
			
			if(GameConstants.wasInGamePlay)
			{
				GameConstants.wasInGamePlay = false;
			}
		
		}
		GssAdSdk.MelrovikAds.logScreen("MainMenu");
		// The camera's starting position is the target that moveCameraToMain eases back to.
		cameraPosition = CameraMain.transform.position;
	}

     void Update()
	{
		
		if(cameraStatus == canMove.isLevel)
		moveCameraToLevel();
		if(cameraStatus == canMove.isMain)
		moveCameraToMain();
		if(cameraStatus == canMove.isTruck)
		moveCameraToTrucks();
		
	}
    void moveCameraToLevel () 
	{
		
		CameraMain.GetComponent<rotateAroundCamera>().enabled=false;

		// Lerp by Time.deltaTime moves about 1/60 of the remaining distance per frame at 60 fps,
		// so the approach slows as the camera nears its target.
		CameraMain.transform.position = Vector3.Lerp (CameraMain.transform.position, GameObject.Find("level selectionPos").transform.position , Time.deltaTime );
		CameraMain.transform.LookAt(GameObject.Find("Animal_truck_2").transform);
		EnableLevels();
		cameraStatus = canMove.isLevel;
	}
	
	void moveCameraToMain () 
	{
		
		CameraMain.transform.position = Vector3.Lerp (CameraMain.transform.position, cameraPosition , Time.deltaTime );
		CameraMain.transform.LookAt(GameObject.Find("Animal_truck_2").transform);
		DisableLevels();
		cameraStatus = canMove.isMain;
	}

    void moveCameraToTrucks () 
	{
		
		CameraMain.transform.position = Vector3.Lerp (CameraMain.transform.position, GameObject.Find("bus selectionPos").transform.position , Time.deltaTime );
         Quaternion toRotation = Quaternion.LookRotation(GameObject.Find(BusSelectionScript.selectedBusNum.ToString()).transform.position - CameraMain.transform.position);
			// Eases like the bus screen, covering about 8% of the remaining angle per frame at 60
			// fps, toward the bus named by selectedBusNum.
			CameraMain.transform.rotation = Quaternion.Slerp (CameraMain.transform.rotation, toRotation , 5 * Time.deltaTime );
		EnableTrucks();
		cameraStatus = canMove.isTruck;
	}
	

	//help functions
	void EnableLevels() {
		MainCamera.SetActive(false);
		TruckCamera.SetActive(false);
		LevelCamera.SetActive(true);
	}
	
	void DisableLevels() {
		MainCamera.SetActive(true);
		TruckCamera.SetActive(false);
		LevelCamera.SetActive(false);
	}
	
	void EnableTrucks() {
		MainCamera.SetActive(false);
		TruckCamera.SetActive(true);
		LevelCamera.SetActive(false);
	}
	
	/// <summary>
	/// Gives the same result as EnableLevels: only the level camera is left on.
	/// </summary>
	void DisableTrucks() {
		MainCamera.SetActive(false);
		TruckCamera.SetActive(false);
		LevelCamera.SetActive(true);
	}
	
	//button event listeners
	public void StartButtonClick()
    {
		// From the next frame, Update moves the camera to the bus view.
		cameraStatus = canMove.isTruck;
        GssAdSdk.MelrovikAds.logScreen("Rate Button click");
		
    }

    public void LikeItButton_OnClickListener()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }

	public void FBlikeButton_OnClickListener() {
		
		audio.Play ();
		
		GssAdSdk.MelrovikAds.logScreen("FBLike");
        Application.OpenURL("https://www.facebook.com/ExampleStudio");
    }

    public void MoreButton_OnClickListener()
    {
        
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }

	public void BusButton_OnClickListener() {
		
		audio.Play ();
		Application.LoadLevel("BusSelectionScene");
	}

	//In App Billing
    public void RemoveAdsButton() {
         handlerIAPItem(AdNetworkID_Android.PACKAGE_NAME + ".removeads");
        
	}

	//In App Purchases
	public void PurchaseSuccessful(string Id)
	{
		// The Id is not checked; any purchase reported to this object is treated as ad removal.
		PlayerPrefs.SetInt("Ads",1);
       
        removeAdsButton.SetActive(false);
        MelrovikAds.removeAllAds();
	}

    public void handlerIAPItem(string id) {

        AndroidInAppPurchases.PurchaseItem(id, this);
    }

	/*******************Network Delegeate methods*********/
	public override void NetworkCallFailure(string errorMsg) {

        // Ads are initialised either way, with null data when the network call failed.
        MelrovikAds.init(null);
    }
    
    public override void NetworkCallSuccess(string data) {
    	
    	MelrovikAds.init(data);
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
