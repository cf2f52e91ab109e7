/*
 * Main menu. Start writes 1 as the default for any sound_setting or music_setting key that does
 * not exist, then starts the music if it is enabled. Update raises the volume by 0.02 per frame
 * while fadeIn is set. Each button plays a blip, records a scene in nextScene and sets fadeOut.
 * Update then loads that scene on its next frame, with no volume fade. Play also stores
 * practiceMode as the gameMode that later scenes read.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MainMenuGUI : MonoBehaviour {
	
	public int fadeIn;
	public int fadeOut;
	public string nextScene;
	public   float exitDelay ;

	public bool  horizontalOrientation = true;
	public	   GameObject blipSound;
	public	GUISkin customSkin ;
	public    Camera Main_Camera;
public	GUISkin custombig ;
public    GUITexture bg ;
/// <summary>
/// Instance fields here. Only practiceMode is written, by the Play button.
/// </summary>
public int threePointMode = 1;
public int horseMode = 2;
public int practiceMode = 3;
public int freeStyleMode = 4;


public Rect RectAtCenter(int x1,int y1,int x2,int y2)
	{
		return new Rect(x1-x2/2,y1-y2/2,x2,y2);
	}
public void Update () {
	
	
	if(fadeIn!=0 && fadeOut==0)
	{
	if(audio.volume<=1)
		audio.volume=audio.volume+0.02f;
	else
		fadeIn=0;
	}
	
	if(fadeOut!=0)
	{
	
			// No fade-out takes place. The load starts on the first Update after a button press.
			Application.LoadLevel(nextScene);
	}
}
public void Start() {
	
	fadeOut=0;
	exitDelay = 0;
	audio.volume=0;
	
	
	// Writing the defaults on the first run means other scenes reading these keys see them as
	// enabled.
	if(!PlayerPrefs.HasKey("sound_setting"))
        {
            PlayerPrefs.SetInt("sound_setting", 1);
        }
        
	if(!PlayerPrefs.HasKey("music_setting"))
        {
            PlayerPrefs.SetInt("music_setting", 1);
        }
 // The music setting also acts as the fade-in flag, as it does on the score screen.
 fadeIn=PlayerPrefs.GetInt("music_setting");

	
	if(fadeIn!=0)
		audio.Play();
}
public void Awake() {
	if(Screen.currentResolution.height == 480) //3.5"
	{
		bg.pixelInset=new Rect(0,0,320,480);
	}
	else if(Screen.currentResolution.height >=800) //4.5"
	{
		bg.pixelInset=new Rect(0,0,480,854);
	}
	
}
/// <summary>
/// Runs synchronously. The spawned sound object is destroyed after one second.
/// </summary>
public void makeBlipSound()
{
	 if (PlayerPrefs.GetInt("sound_setting") != 0) {
        Object soundObject = Instantiate(blipSound, transform.position, Quaternion.identity) ;
        Destroy(soundObject, 1);
    }
}
public void OnGUI() {
    GUI.skin = customSkin;
  
    // Buttons are drawn for the two screens that Awake sets up, 480 high and 800 or more high;
    // other heights show just the background.
    if (Screen.currentResolution.height == 480 || Screen.currentResolution.height >= 800) {
    	// Positions are relative to the screen size. On a 480×854 screen, Play is centred at
    	// (240,213), giving Rect(175,188,130,50).
    	if(GUI.Button(RectAtCenter(Screen.width/2,Screen.height/4,130,50), "Play")) {
    		makeBlipSound();
    		PlayerPrefs.SetInt("gameMode", practiceMode);
    		nextScene = "Game_Scene1";
    		fadeOut=1;
		}
			
		if(GUI.Button(RectAtCenter(Screen.width/2,Screen.height/4+100,100,50), "SETTINGS")) {
			makeBlipSound();
			nextScene = "Settings_Scene";
    		fadeOut=1;
		}
		
		if(GUI.Button(RectAtCenter(Screen.width/2,Screen.height/4+200,164,50), "HI SCORES")) {
		makeBlipSound();
		nextScene = "HiScore_Scene";
    	fadeOut=1;
    	
		}
		
		// Quit is called in the same pass, right after the blip is spawned.
		if(GUI.Button(RectAtCenter(Screen.width/2,Screen.height-50,164,50), "QUIT")) {
		makeBlipSound();
		fadeOut=1;
		Application.Quit();
		}
    	
    	
    }
}
}
