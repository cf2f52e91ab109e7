/*
 * Shows the game mode menu. Start fades the music in when music_setting is nonzero. OnGUI buttons
 * play a blip, store the chosen mode value in PlayerPrefs under "gameMode", set nextScene and
 * raise fadeOut. Update then lowers the volume by 0.01 per frame and loads the scene once it
 * reaches zero. The static ints are the mode values that get stored.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GameModeScript : MonoBehaviour {
	public bool horizontalOrientation = true;
	public static int threePointMode = 1;
	public static int horseMode = 2;
	public static int practiceMode = 3;
	public static int freeStyleMode = 4;
	public static int debugMode = 5;
	public GameObject blipSound;
	public int fadeIn;
	public int fadeOut;
	public string nextScene;

	public void Update () {
		if(fadeIn != 0 && fadeOut == 0){
			if(audio.volume <= 1){
				audio.volume += .01f;
			} else {
				fadeIn = 0;
			}
		}
		if(fadeOut != 0){
			if(audio.volume > 0){
				audio.volume -= .01f;
			} else {
				audio.Stop();
				Application.LoadLevel(nextScene);
			}
		}
	}

	public Rect RectAtCenter(int x1,int y1,int x2,int y2) {
		return new Rect (x1 - x2 / 2, y1 - y2 / 2, x2, y2);
	}
	
	public void Start(){
		audio.volume = 0;
		fadeIn = PlayerPrefs.GetInt("music_setting");
		if(fadeIn != 0){
			audio.Play();
		}
	}

	public void Awake () {
		if(horizontalOrientation){
			// Landscape uses 480 by 320; otherwise the portrait size is used.
			Screen.SetResolution (480, 320, true);
		} else {
			Screen.SetResolution(320, 480, true);
		}
	}

	public void makeBlipSound() {
		if(PlayerPrefs.GetInt("sound_setting") != 0){
			Object soundObject = Instantiate(blipSound, transform.position, Quaternion.identity);
			// The blip object is removed after one second, once its sound has played.
			Destroy(soundObject, 1);
		}
	}

	public void OnGUI() {
		// Buttons are placed around (240, 160), the centre of a 480 by 320 screen: the two mode
		// buttons sit 96 px left and right of it, and GO BACK sits 44 px below.
		Vector2 pos = new Vector2(240, 160);
		if(GUI.Button (RectAtCenter((int) (pos.x - 96), (int) (pos.y - 16), 132, 48), "3 POINT CHALLENGE")){
			makeBlipSound();
			PlayerPrefs.SetInt("gameMode", threePointMode);
			nextScene = "Game_Scene1";
			fadeOut = 1;
		}
		if(GUI.Button (RectAtCenter((int) (pos.x + 96), (int) (pos.y - 16), 132, 48), "FREESTYLE")){
			makeBlipSound();
			PlayerPrefs.SetInt("gameMode", freeStyleMode);
			nextScene = "Game_Scene1";
			fadeOut = 1;
		}
		if(GUI.Button (RectAtCenter((int) (pos.x), (int) (pos.y + 44), 100, 48), "GO BACK")){
			makeBlipSound();
			nextScene = "MainMenu_Scene";
			fadeOut = 1;
		}
	}
}
