/*
 * Shows a pause overlay using Unity's immediate-mode GUI. The constructor loads the dialog texture
 * and three button skins from Resources, then centres a scaled rectangle. Show and Hide flip a
 * flag. OnGUI, called on each GUI pass, draws the dialog and buttons only while that flag is set,
 * and raises the matching event when a button is clicked.
 */
using UnityEngine;

public class GamePauseDialog
{
	Texture2D dialog;
	GUISkin button_restart;
	GUISkin button_mainmenu;
	GUISkin button_resume;
	
	public delegate void OnClickEvent();
	public event OnClickEvent Button_Restart_OnClick;
	public event OnClickEvent Button_MainMenu_OnClick;
	public event OnClickEvent Button_Resume_OnClick;
	
	public bool isShown = false;
	
	Rect rect;

	public GamePauseDialog ()
	{
		dialog = (Texture2D) Resources.Load ("Dialogs/Dialog_Pause" , typeof(Texture2D));
		
		button_restart = (GUISkin) Resources.Load ("GUISkins/Game Play/Button_Restart", typeof(GUISkin));
		button_mainmenu = (GUISkin) Resources.Load ("GUISkins/Game Play/Button_Menu", typeof(GUISkin));	
		button_resume = (GUISkin) Resources.Load ("GUISkins/Game Play/Button_Resume", typeof(GUISkin));
		
		// The scaled size is halved and offset from the screen centre, using the screen size at
		// construction time.
		rect = new Rect (	Screen.width/2 - Utils.getX (dialog.width)/2,
							Screen.height/2 - Utils.getY (dialog.height)/2,
							Utils.getX (dialog.width),
							Utils.getY (dialog.height)
						);
	}
	
	public void Show ()
	{
		isShown = true;
	}
	
	public void Hide ()
	{
		isShown = false;
	}
	
	public void OnGUI()
	{
		if (isShown)
		{
			
			GUI.DrawTexture (rect, dialog);
			
			// Each button sets GUI.skin before it is drawn, so that skin's active background image
			// gives both its look and its scaled size.
			GUI.skin = button_mainmenu;
			if (GUI.Button (new Rect (Utils.getX (360), Utils.getY (280), Utils.getX (button_mainmenu.button.active.background.width), Utils.getY (button_mainmenu.button.active.background.height)), string.Empty)) {
				// The event is invoked without a null check, so it needs a subscriber before any
				// click.
				Button_MainMenu_OnClick ();
			}
			
			GUI.skin = button_restart;
			if (GUI.Button (new Rect (Utils.getX (360), Utils.getY (350), Utils.getX (button_restart.button.active.background.width), Utils.getY (button_restart.button.active.background.height)), string.Empty)) {
				Button_Restart_OnClick ();
			}
			
			GUI.skin = button_resume;
			if (GUI.Button (new Rect (Utils.getX (360), Utils.getY (430), Utils.getX (button_resume.button.active.background.width), Utils.getY (button_resume.button.active.background.height)), string.Empty)) {
				Button_Resume_OnClick ();
			}
			
		}
	}
}
