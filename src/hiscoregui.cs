/*
 * Shows the five best saved scores for the game mode held in PlayerPrefs and highlights the first
 * row equal to the score just played. It also offers buttons that fade the music out and then load
 * another scene. Start reads the mode, the current score and the music setting. OnGUI draws the
 * table and stores the chosen scene in nextScene. Update fades the volume up, and after a button
 * press it fades the volume down and loads nextScene. Layouts exist only for screen heights of 480
 * or of 800 and above; other heights draw no GUI.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class HiScoreGUI : MonoBehaviour {

	public bool  horizontalOrientation = true;
	public    GUITexture bg ;
	public    object scoreLabel  ;
	public    string key ;
	/// <summary>
	/// Static, so shared by every instance. They are set only when initTables runs.
	/// </summary>
	public static    UnityScript.Lang.Array freeStyle_HiScores ;
	
	public static    UnityScript.Lang.Array horseMode_HiScores ;
	public static    UnityScript.Lang.Array threePoint_HiScores ;
	public    object gameMode ;
	public    int fadeIn;
	public    int fadeOut;
	public    string nextScene;
	public	  GameObject blipSound;
	public	GUISkin customSkin ;

/// <summary>
/// Builds a rect centred on (x1,y1) with width x2 and height y2. For example, (170,122,128,25)
/// gives Rect(106,110,128,25), because 25/2 is 12 in integer division.
/// </summary>
public Rect RectAtCenter(int x1,int y1,int x2,int y2)
	{
		return new Rect(x1-x2/2,y1-y2/2,x2,y2);
}
/// <summary>
/// Mode ids are compared with the gameMode value from PlayerPrefs. Any other value, including
/// practice and freestyle, gets the generic heading.
/// </summary>
public static int threePointMode = 1;
public static int horseMode = 2;
public static int practiceMode = 3;
public static int freeStyleMode = 4;

public static void initTables() {
	freeStyle_HiScores = new UnityScript.Lang.Array();
	horseMode_HiScores = new UnityScript.Lang.Array();
	threePoint_HiScores = new UnityScript.Lang.Array();
}

public void Awake() {
	// Only these two heights change the background inset. Any other height keeps the inset set in
	// the inspector.
	if(Screen.currentResolution.height == 480) //3.5"
	{
		bg.pixelInset=new Rect(220,110,340,490);
	}
	else if(Screen.currentResolution.height >=800) //4.5"
	{
		bg.pixelInset=new Rect(220,200,600,875);
	}
	
}

public void Update () {

// Fade-in runs only while no fade-out is active, so a button press takes over at once.
if(fadeIn!=0 && fadeOut==0)
	{
	if(audio.volume<=1)
		audio.volume=audio.volume+0.01f;
	else
		fadeIn=0;
	}
	
	// The volume drops by 0.01 per frame, and the scene loads once it reaches 0.
	if(fadeOut!=0)
	{
		if(audio.volume>0)
			audio.volume=audio.volume-0.01f;
		else
		{
			audio.Stop();
			Application.LoadLevel(nextScene);
		}
	}
}
public void Start()
{
	// gameMode is an object holding a boxed int, so object.Equals compares it by value with the
	// int mode constants.
	gameMode= PlayerPrefs.GetInt("gameMode");
	currentscore=PlayerPrefs.GetInt("currentscore");
	// The music setting doubles as the fade-in flag. With 0, the music is never started and the
	// volume stays at 0.
	fadeIn=PlayerPrefs.GetInt("music_setting");
	if(fadeIn!=0)
		audio.Play();
	audio.volume=0;
}
/// <summary>
/// When sound is enabled, spawns a copy of blipSound at this object and removes that copy after one
/// second.
/// </summary>
public IEnumerator makeBlipSound()
{

	if (PlayerPrefs.GetInt("sound_setting") != 0) {
        Object soundObject = Instantiate(blipSound, transform.position, Quaternion.identity) ;
        Destroy(soundObject, 1);
        yield return new WaitForSeconds(1);
    }
}

public bool foundcurrentscore;
public GUISkin custombig;
public GUISkin custombigy;
public int score = 0;
public GUISkin customSkin2;
public int currentscore;

public void OnGUI() {


// Cleared on every OnGUI pass, so each pass highlights at most one row.
foundcurrentscore = false; 
	GUI.skin = customSkin;
	gameMode= PlayerPrefs.GetInt("gameMode");

    int i = 0 ;
    int count = 5 ;
    string mymode="";
    if(Screen.currentResolution.height == 480) // if 3.5"
     {
     
    		if(object.Equals(gameMode, threePointMode)) mymode= "THREE POINT CHALLENGE " ;
    		else if(object.Equals(gameMode, horseMode)) mymode= "HORSE CHALLENGE " ;
    		else mymode= " Your Best Scores " ;
		// Keys are the heading text plus "score" plus the row index 0–4, for example "HORSE
		// CHALLENGE score0". The heading text, spaces included, is therefore part of every key
		// that is read.
		key =  mymode+ "score" ;
    	
    	GUI.Label(RectAtCenter(180,90,196,32), mymode);
    	
    	for(i = 0 ; i < count; ++i)
    	{
    		// A key that does not exist reads as 0.
    		score =   PlayerPrefs.GetInt(key+i)  ;
    		scoreLabel =    (i+1) +")    "+GameScript.padLargeNumber(score);
    		// The first row equal to currentscore is drawn with customSkin2. The skin is then
    		// restored so later rows, including duplicates of the same score, use the normal skin.
    		if((score == currentscore) && !foundcurrentscore){
    			
    			GUI.skin = customSkin2;
    			GUI.Label(RectAtCenter(170,25*i+122, 128,25),scoreLabel.ToString() );
    			GUI.skin = customSkin; //reset skin
    			foundcurrentscore=true;
    			}else{
    				GUI.Label(RectAtCenter(170,25*i+122, 128,25),scoreLabel.ToString() );
    			}
    	}
    
	if(GUI.Button(RectAtCenter( 85,395,140,50), "TRY AGAIN")) {
    StartCoroutine(makeBlipSound());
    // The button only sets fadeOut and nextScene. Update carries out the fade and the scene load.
    fadeOut=1;
    nextScene="Game_Scene1";
	}
		
		if(GUI.Button(RectAtCenter(160,340,140,50), "MAIN MENU")) {
		StartCoroutine(makeBlipSound());
    fadeOut=1;
    nextScene="MainMenu_Scene";
	}
	
		
		if(GUI.Button(RectAtCenter(235,395,140,50), "CREDITS")) {
		StartCoroutine(makeBlipSound());
    fadeOut=1;
    nextScene="Credits_Scene";
	}
	
	
}
else if(Screen.currentResolution.height >=800) // if 4.5"
    {
    
		// Buttons are placed around the screen centre. With a width of 480, the three buttons are
		// centred at x 130, 240 and 350.
		if(GUI.Button(RectAtCenter(Screen.currentResolution.width /2-110,600,200,80), "TRY AGAIN")) {
    	StartCoroutine(makeBlipSound());
    	fadeOut=1;
    	nextScene="Game_Scene1";
		}
		
		if(GUI.Button(RectAtCenter(Screen.currentResolution.width /2,500,200,80), "MAIN MENU")) {
		StartCoroutine(makeBlipSound());
    	fadeOut=1;
    	nextScene="MainMenu_Scene";
		}
		
		
		if(GUI.Button(RectAtCenter(Screen.currentResolution.width /2+110,600,200,80), "CREDITS")) {
		StartCoroutine(makeBlipSound());
    	fadeOut=1;
    	nextScene="Credits_Scene";
		}
		
		
		
		
		
		if(object.Equals(gameMode, threePointMode)) mymode= "THREE POINT CHALLENGE " ;
    		else if(object.Equals(gameMode, horseMode)) mymode= "HORSE CHALLENGE " ;
    		else mymode= " Your Best Scores " ;
    		
		// custombig styles the heading and the plain rows, and custombigy styles the highlighted
		// row.
		GUI.skin = custombig;
    	key =  mymode+ "score" ;
    	GUI.Label(RectAtCenter(260,110,196,32), mymode);
        for(i = 0 ; i < count; ++i)
    	{
    		score =   PlayerPrefs.GetInt(key+i)  ;
    		scoreLabel =  (i+1) +")   "+GameScript.padLargeNumber(score);
    		
    		if((score == currentscore) && !foundcurrentscore){
    	
	
    			GUI.skin = custombigy;
    			// Rows are 30 px apart, starting at y 142.
    			GUI.Label(RectAtCenter(Screen.currentResolution.width /2+30, (30*i)+142,128,30),scoreLabel.ToString() );
    			GUI.skin = custombig;
    			foundcurrentscore=true;
    		}else{
    				GUI.Label(RectAtCenter(Screen.currentResolution.width /2+30, (30*i)+142,128,30),scoreLabel.ToString() );
    			}
    	
    	}
    	
	
    	
    }
    
}
}
