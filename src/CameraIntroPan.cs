/*
 * Over the first three seconds after the level loads, turns this object's y angle from minimum to
 * maximum. Start schedules movein at three seconds, which slides scamera to firstcamera's position
 * over three more seconds and then destroys this object.
 */
using UnityEngine;

public class CameraIntroPan : MonoBehaviour {
public Vector3 startposition;
public Vector3 targetposition;
public GameObject scamera;
public GameObject firstcamera;


public float minimum;
public float maximum = 180.0f;
public bool move ;
public float starttime;
public void Start () {
Invoke("movein" , 3);

	}

public void Update () {
// rotation
float yAngle = Mathf.Lerp(minimum, maximum, Time.timeSinceLevelLoad/3 );
     Vector3 angles = transform.eulerAngles;
        angles.y = yAngle;
        transform.eulerAngles = angles;

// camera movement
if(move){
	// At 4.5 s since load this is 0.5, so scamera is halfway. Lerp clamps values above 1, so
	// scamera ends exactly on targetposition, and after 6 s the object is removed.
	float percentageComplete  = (Time.timeSinceLevelLoad-3)/3;
	scamera.transform.position = Vector3.Lerp(startposition, targetposition, percentageComplete);
	if(percentageComplete>1){
	move=false;
	
	Destroy(gameObject);
	
	
	
	}
}
 	}
public void movein() {
	
	// at this point , we move the camera here
	move= true;
	
	startposition = scamera.transform.position;
	targetposition = firstcamera.transform.position;
	starttime= Time.time;
	}

}
