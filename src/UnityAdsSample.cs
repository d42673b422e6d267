using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements; // Required when using Unity Ads

public class UnityAdsSample : MonoBehaviour
{
  // Initialize Unity Ads when the scene first loads
  void Start()
  {
    // Keeps this object, and any coroutine it runs, alive across scene loads.
    DontDestroyOnLoad(gameObject);
    Advertisement.Initialize("YOUR_GAME_ID", false); // Replace the string with your Game ID
  }

  void Update()
  {
  }

  // Function called on button press to play ad
  public void ShowUnityVideo()
  {
    StopAllCoroutines();
    StartCoroutine(ShowAdWhenReady());
  }

  IEnumerator ShowAdWhenReady()
  {
    // Wait until a video ad is available to be shown
    while (!Advertisement.isReady())
    {
      // Checks once per frame; a new button press replaces the earlier wait.
      yield return null;
    }
    Advertisement.Show(); // by default, will show rewarded video if available
  }
}
