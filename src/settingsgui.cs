/*
 * Settings screen that switches sound_setting and music_setting in PlayerPrefs between 1 and 0.
 * Each setting shows one button: "On" when the value is 1 or the key does not exist, and "Off"
 * when it is 0. Pressing the button writes the opposite value, so the next OnGUI pass shows the
 * other button at a different x. Awake sizes the background and title textures, and OnGUI lays out
 * everything for a screen height of exactly 480 or at least 800. Main Menu loads its scene
 * straight away, without a fade.
 */
using UnityEngine;

public class SettingsGUI : MonoBehaviour {


	public bool  horizontalOrientation = true;
	public	GUISkin customSkin ;
	public GUISkin custombig;
public GUISkin customSkin2 ;

/// <summary>
/// Builds a rect centred on (x1,y1). For example, (180,196,32,32) gives Rect(164,180,32,32).
/// </summary>
public Rect RectAtCenter(int x1,int y1,int x2,int y2)
	{
		return new Rect(x1-x2/2,y1-y2/2,x2,y2);
	}
public    GUITexture bg ;
public    GUITexture setting ;

public void Awake() {
	if(Screen.currentResolution.height == 480) //3.5"
	{
		bg.pixelInset=new Rect(0,0,320,480);
		// An x of -125 with a width of 250 centres the texture horizontally on its own position.
		setting.pixelInset=new Rect(-125,110,250,100);
	
	}
	else if(Screen.currentResolution.height >=800) //4.5"
	{
		bg.pixelInset=new Rect(0,0,480,854);
		setting.pixelInset=new Rect(-125,300,250,100);
	}
	
}

public void OnGUI() {
if(Screen.currentResolution.height == 480) //3.5"
	{
	// A key that does not exist counts as On, which matches the default of 1 that the main menu
	// writes.
	if((PlayerPrefs.GetInt("sound_setting") == 1) || !PlayerPrefs.HasKey("sound_setting"))
	{
		if(GUI.Button(RectAtCenter(180,196,32,32), "On"))
			PlayerPrefs.SetInt("sound_setting", 0);
	}
	else if(PlayerPrefs.GetInt("sound_setting" )== 0)
	{
		if(GUI.Button(RectAtCenter(220,196,32,32), "Off"))
			PlayerPrefs.SetInt("sound_setting", 1);
	}



if((PlayerPrefs.GetInt("music_setting") == 1) || !PlayerPrefs.HasKey("music_setting"))
	{
		if(GUI.Button(RectAtCenter(180,286,32,32), "On"))
			PlayerPrefs.SetInt("music_setting", 0);
	}
	else if(PlayerPrefs.GetInt("music_setting") == 0)
	{
		if(GUI.Button(RectAtCenter(220,286,32,32), "Off"))
			PlayerPrefs.SetInt("music_setting", 1);
	}
	}
	else if(Screen.currentResolution.height >=800)
	{
	// custombig styles only the toggle buttons in this layout.
	GUI.skin = custombig;
		if((PlayerPrefs.GetInt("sound_setting") == 1) || !PlayerPrefs.HasKey("sound_setting"))
	{
		if(GUI.Button(RectAtCenter(200,240,60,60), "On"))
			PlayerPrefs.SetInt("sound_setting", 0);
	}
	else if(PlayerPrefs.GetInt("sound_setting" )== 0)
	{
		if(GUI.Button(RectAtCenter(300,240,60,60), "Off"))
			PlayerPrefs.SetInt("sound_setting", 1);
	}



if((PlayerPrefs.GetInt("music_setting") == 1) || !PlayerPrefs.HasKey("music_setting"))
	{
		if(GUI.Button(RectAtCenter(200,380,60,60), "On"))
			PlayerPrefs.SetInt("music_setting", 0);
	}
	else if(PlayerPrefs.GetInt("music_setting") == 0)
	{
		if(GUI.Button(RectAtCenter(300,380,60,60), "Off"))
			PlayerPrefs.SetInt("music_setting", 1);
	}
	}
	// The skin is reset so the small layout's labels and button use customSkin.
	GUI.skin = customSkin;
if(Screen.currentResolution.height == 480) //3.5"
	{
	GUI.Label(RectAtCenter(80,200,64,32), "SOUND");
	GUI.Label(RectAtCenter(80,290,64,32), "MUSIC");
			
		if(GUI.Button(RectAtCenter(160,410,164,40), "Main Menu"))
		   			Application.LoadLevel("MainMenu_Scene");
		   	}
	   			else if(Screen.currentResolution.height >=800) //4.5"
   			{
   			// The large layout switches back to custombig for its labels and its Main Menu button.
   			GUI.skin = custombig;
   			GUI.Label(RectAtCenter(150,260,120,60), "SOUND");
	GUI.Label(RectAtCenter(150,400,120,60), "MUSIC");
			
   			
   			if(GUI.Button(RectAtCenter(240,600,265,80), "Main Menu"))
		   			Application.LoadLevel("MainMenu_Scene");
   				}
}
}
