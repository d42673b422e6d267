/*
 * Runs the bus selection screen. The static selectedBusNum (1 to 3) picks which bus the camera
 * turns toward, and the arrow buttons step it while hiding themselves at the ends. CheckForUnlock
 * shows lock overlays from per-bus PlayerPrefs flags. While toMmove is true, Update turns the main
 * camera toward the object named after the number and keeps MainMenuScript disabled; SelectBus and
 * BackButtonClick re-enable it and send it the message for the next view. A successful purchase
 * writes unlock flags for every bus and raises the level count.
 */
using UnityEngine;
using GSSAndroidInApp;
using UnityEngine.UI;

public class BusSelectionScript : MonoBehaviour, IinAppPurchaseEvents {
    //General
    public GameObject buses;                                                 //All buses
    public GameObject rightButton, leftButton, backButton, unlockAllButton, lockedImg, lockOnTruck; //Buttons
    public Text XPText, costText;
    public int [] cost;
    private bool isMovingBus = false;                                                                   //To check if bus is moving
    /// <summary>
    /// Static and shared with MainMenuScript, which resets it to 1 in its Start and reads it to aim
    /// its own camera at a bus.
    /// </summary>
    public static int selectedBusNum;  //counting number

    public GameObject rateBg;
    
    public bool toMmove = false;
    
    void Awake() {
        print("number is ? "+ selectedBusNum);
		// The number is forced to 1 here, so of the two checks below only the left-arrow branch
		// can run, and the screen always opens on the first bus.
		selectedBusNum = 1;
      
		if(selectedBusNum==3)
        rightButton.SetActive(false);
		else if(selectedBusNum == 1)
		leftButton.SetActive(false);
		
	
		
		// A Bus3 flag of 1 is read as everything bought: the unlock-all button and both lock
		// overlays are hidden.
		if(PlayerPrefs.GetInt("Bus3", 0) == 1){
			unlockAllButton.SetActive(false);
			 lockedImg.SetActive(false);
            lockOnTruck.SetActive(false);
		}
	
		
    }
    static bool purchaseSuccess;
    void Start() {
			
		
		ShowSelectedBus();
		
		// Lock overlays are hidden on entry whatever the flags say; they come back only when an
		// arrow click runs CheckForUnlock.
		lockedImg.SetActive(false);
        lockOnTruck.SetActive(false);


        ShowRateDialogue();
      
    }
    void ShowSelectedBus() {
       
       

    }
    public void LeftNavButton_OnClick() {
        isMovingBus = true;
        // The counter is not clamped here; it stays within 1..3 only because the arrow at each end
        // is hidden.
        selectedBusNum--;
       
        if(selectedBusNum == 1)
           leftButton.SetActive(false);
		   
		   if(selectedBusNum == 2)
           rightButton.SetActive(true);
		
		
		CheckForUnlock();
       
        // Bus 1 is always shown unlocked, even when its Bus1 flag is 0 and CheckForUnlock has just
        // shown the overlays.
        if(selectedBusNum == 1 ){
            
		
			lockedImg.SetActive(false);
            lockOnTruck.SetActive(false);
			
	   }
	   
	   
       

        toMmove = true;
        
        print("number"+ selectedBusNum);
    }
    public void RightNavButton_OnClick() {
        isMovingBus = true;
        selectedBusNum++;

      
        if(selectedBusNum == 3)
         rightButton.SetActive(false);
		 
		 if(selectedBusNum == 2)
         leftButton.SetActive(true);

        

       CheckForUnlock();
        
        toMmove = true;

           print("number"+ selectedBusNum);
    }
    public void SelectBus() {
        //Reset Game Data
        PlayerPrefs.SetInt("PackSelected", selectedBusNum);
        
        
      // MainMenuScript must be enabled before the message, because moveCameraToBus disables it
      // every frame and its Update is what keeps the camera moving after this call.
      GameObject.Find("MainMenuScript").GetComponent<MainMenuScript>().enabled=true;
        GameObject.Find("MainMenuScript").GetComponent<MainMenuScript>().SendMessage("moveCameraToLevel");
        // Stops Update from turning the camera back toward the bus and disabling MainMenuScript
        // again.
        toMmove = false;
    }
	
	  void moveCameraToBus ( GameObject destination  )
    {
GameObject.Find("MainMenuScript").GetComponent<MainMenuScript>().enabled=false;
        GameObject cam = GameObject.Find("Main Camera");
        Quaternion toRotation = Quaternion.LookRotation(destination.transform.position - cam.transform.position);
        // Slerp by 5 × deltaTime eases the turn: at 60 fps each frame covers about 8% of the
        // remaining angle, so the camera slows as it nears the bus.
        cam.transform.rotation = Quaternion.Slerp(cam.transform.rotation, toRotation, 5 * Time.deltaTime);


    }
	
    // Update is called once per frame
    void Update() {
        if (toMmove)
        {
            // Buses are looked up by name, so the scene needs objects named "1", "2" and "3" to
            // match the possible numbers.
            moveCameraToBus(GameObject.Find(selectedBusNum.ToString()));
        }

        print(selectedBusNum.ToString());
    }
    public void UnlockAllBusClick() {
        //Play audio
        audio.Play();
        // The store result comes back later through PurchaseSuccessful, because handlerIAPItem
        // registers this component as the listener.
        handlerIAPItem(AdNetworkID_Android.PACKAGE_NAME + ".unlock_all");
       
    }
    void updateBusMovingFlag() {
        isMovingBus = false;
    }
    public void BackButtonClick()
    {

       
        GameObject.Find("MainMenuScript").GetComponent<MainMenuScript>().enabled = true;
       GameObject.Find("MainMenuScript").GetComponent<MainMenuScript>().SendMessage("moveCameraToMain");
        toMmove = false;

      
    }

    public void WatchAdButtonClick()
    {
        GssAdSdk.MelrovikAds.logScreen("WatchVideo"); 
		
    }
    
    public void incentivizeUsers() {

		PlayerPrefs.SetInt("XP", PlayerPrefs.GetInt("XP") + 100);
		//show currency value
		XPText.text = PlayerPrefs.GetInt("XP", 0).ToString("n0");
	}

	void CheckForUnlock() {
		// Keys are "Bus" plus the number, e.g. "Bus2"; a missing key reads as 0 and counts as
		// locked. Only an unlocked bus is saved as "Selected Bus".
		if(PlayerPrefs.GetInt("Bus" + selectedBusNum.ToString(), 0) == 0) {
			lockedImg.SetActive(true);
            lockOnTruck.SetActive(true);
		}
		else {
			lockedImg.SetActive(false);
            lockOnTruck.SetActive(false);
			PlayerPrefs.SetInt("Selected Bus", selectedBusNum);
		}
	}
	//In App Purchases
	public void PurchaseSuccessful(string Id)
	{
		// The purchase Id is not checked, so any success reported to this object unlocks every bus
		// and sets Levels Unlocked to 5.
		purchaseSuccess = true;
		PlayerPrefs.SetInt("Levels Unlocked", 5);
		// Runs from 1 through childCount inclusive to match the 1-based key names: three child
		// buses give Bus1, Bus2 and Bus3.
		for(int i=1; i<=buses.transform.childCount; i++) {
			PlayerPrefs.SetInt("Bus" + i.ToString(), 1);
		}
		
		lockedImg.SetActive(false);
        lockOnTruck.SetActive(false);
	}
    
    public void btnFeedBackClick()
    {
		Application.OpenURL("market://details?id="+AdNetworkID_Android.PACKAGE_NAME);
        
    }
    public void btnNotNowClick()
    {

        rateBg.GetComponent<TweenScale>().PlayReverse();
    }
    void ShowRateDialogue()
    {

        print("levle ?? " + PlayerPrefs.GetInt("Levels Unlocked"));
        // The dialog is activated only when more than two levels are unlocked, but the scale tween
        // below starts in both cases.
        if (PlayerPrefs.GetInt("Levels Unlocked") > 2)
        {

            rateBg.SetActive(true);
        }
        rateBg.GetComponent<TweenScale>().PlayForward();
    
    }
    public void handlerIAPItem(string id){
    	
    	AndroidInAppPurchases.PurchaseItem(id,this);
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
