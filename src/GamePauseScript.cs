using UnityEngine;

public class GamePauseScript : MonoBehaviour {

    private GamePauseDialog pauseDialog;

	void Start () {
        pauseDialog = new GamePauseDialog();
        pauseDialog.Button_Resume_OnClick += ResumeButtonClick;
        pauseDialog.Button_Restart_OnClick += RestartButtonClick;
        pauseDialog.Button_MainMenu_OnClick += MainMenuButtonClick;
	}

    void OnGUI()
    {
        pauseDialog.OnGUI();
    }

    public void PauseButtonClick()
    {
        pauseDialog.Show();
        Time.timeScale = 0;
        GameObject.FindGameObjectWithTag("Bus").SendMessage("Pause", true);
    }

    public void ResumeButtonClick()
    {
        pauseDialog.Hide();
        Time.timeScale = 1;
        GameObject.FindGameObjectWithTag("Bus").SendMessage("Pause", false);
    }

    public void MainMenuButtonClick()
    {
        Time.timeScale = 1;
        GameConstants.sceneToLoad = "MainMenu";
        Application.LoadLevel("Loading");
    }

    public void RestartButtonClick()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
}
