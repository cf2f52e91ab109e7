/*
 * Runs the scrolling credits scene. Start reads the sound and music settings from PlayerPrefs,
 * starts the music when it is enabled, and creates one TextMesh object per credit line.
 * FixedUpdate moves every line along z and fades the music in. After about 65 seconds, or when GO
 * BACK is pressed, it fades the music out and then loads nextScene. fadeIn and fadeOut are ints
 * used as on/off flags.
 */
using UnityEngine;
using UnityScript.Lang;

public class CreditsScript : MonoBehaviour {
	public bool horizontalOrientation = true;
	public GameObject ball;
	public GameObject playerCube;
	public static int sound_setting;
	public static int music_setting;
	public static Array creditText;
	public static Array creditArray;
	public GameObject textMeshPrefab;
	public float newBallDelay;
	public float exitDelay;
	public int fadeIn;
	public int fadeOut;
	public string nextScene;
	
	public Rect RectAtCenter(int x1,int y1,int x2,int y2) {
		// Builds a rect of size x2 by y2 centred on (x1, y1) using integer division; (240, 48,
		// 128, 48) gives a rect at x 176, y 24.
		return new Rect (x1 - x2 / 2, y1 - y2 / 2, x2, y2);
	}

	public void Start(){
		audio.volume = 0;
		exitDelay = 0;
		fadeIn = PlayerPrefs.GetInt("music_setting");
		if(fadeIn != 0){
			audio.Play();
		}
		newBallDelay = 0;
		GameObject go = null;
		TextMesh tm = null;
		int i = 0;
		Vector3 cubePosition = playerCube.transform.position;
		// The cube is placed at a fixed height of 6.75 and keeps its x and z.
		cubePosition.y = 6.75f;
		playerCube.transform.position = cubePosition;
		sound_setting = PlayerPrefs.GetInt("sound_setting");
		music_setting = PlayerPrefs.GetInt("music_setting");
		creditText = new Array();
		creditArray = new Array();
		
		creditText.push("Downtown Basketball 3D");
		creditText.push("Copyright 20010 Bluecrest Games, Inc. and its licensors");
		creditText.push("Visit us at:");
		creditText.push("http://www.bluecrestgames.example/");
		creditText.push("Music for 1st Credits Song By: ");
		creditText.push("NOVATONE");
		creditText.push("http://www.myspace.com/novatone");
		creditText.push("Thank you for playing Downtown Basketball 3D!");
		creditText.push("http://www.bluecrestgames.example/");
		
		for (i = 0; i < creditText.length; i++){
			// Line i starts at z = 20 + 15i, so the first line is at 20 and the ninth at 140, and
			// the lines scroll into view one after another.
			go = (GameObject) Instantiate (textMeshPrefab, new Vector3 (0, 10, 20 + (i * 15)), Quaternion.identity);
			creditArray.push(go);
			tm = (TextMesh) go.GetComponent(typeof(TextMesh));
			tm.text = (string) creditText[i];
		}
	}

	public void Awake () {
		Screen.SetResolution(320, 480, true);
	}

	public void FixedUpdate () {
		int i = 0;
		GameObject go = null;
		for (i = 0; i < creditArray.length; i++){
			go = (GameObject) creditArray[i];
			Vector3 position = go.transform.position;
			position.z = position.z - .055f;
			go.transform.position = position;
		}
		if(fadeIn != 0 && fadeOut == 0){
			// Volume rises by 0.01 per fixed step.
			if(audio.volume <= 1){
				audio.volume += .01f;
			} else {
				fadeIn = 0;
			}
		}
		if(fadeOut != 0){
			// Once the volume reaches zero, the music stops and the scene chosen in nextScene
			// loads.
			if(audio.volume > 0){
				audio.volume -= .01f;
			} else {
				audio.Stop();
				Application.LoadLevel(nextScene);
			}
		}
		// exitDelay adds up the frame time, so the automatic exit starts about 65 seconds into the
		// scene; the fadeOut check keeps a GO BACK choice from being overwritten.
		if(exitDelay >= 65 && fadeOut == 0){
			nextScene = "MainMenu_Scene";
			fadeOut = 1;
		} else {
			exitDelay += Time.deltaTime;
		}
	}

	public void OnGUI() {
		// Only a height of exactly 480 or a height of at least 800 shows the button; at other
		// heights the credits run until the timed exit.
		if(Screen.currentResolution.height == 480){
			if(GUI.Button (RectAtCenter(240, 48, 128, 48), "GO BACK")){
				fadeOut = 1;
				nextScene = "MainMenu_Scene";
			}
		} else if(Screen.currentResolution.height >= 800){
			if(GUI.Button (RectAtCenter(Screen.currentResolution.width/2, 48, 250, 100), "GO BACK")){
				fadeOut = 1;
				nextScene = "MainMenu_Scene";
			}
		}
	}
}
