/*
 * Converts its bar rectangle to the current resolution with Utils, then loads the scene named in
 * GameConstants.sceneToLoad, which the menu and result screens set before loading this scene.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {

	// Use this for initialization
    public Texture2D emptyProgressBar;
    public Texture2D fullProgressBar;
    public float x,y,width,height;

    private int blockNum;
    private AsyncOperation async = null;
    private float val = 0.1f;
    void Start () {

      
        //Adjust for normal resolution
        x = Utils.getX(x);
        y = Utils.getY(y);
        width = Utils.getX(width);
        height = Utils.getY(height);

        SyncLoadLevel(GameConstants.sceneToLoad);
	}
    public void SyncLoadLevel(string levelName)
    {
        // Loads synchronously, so the scene switch happens within this call.
        Application.LoadLevel(levelName);
    }
   
}
