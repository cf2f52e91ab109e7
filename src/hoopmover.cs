/*
 * After playerisactive is called, makes the hoop oscillate about its start position: on z after 30
 * s, on x after 50 s and on y after 70 s. Each enabled axis is reset every frame from opos plus a
 * sine of the time since the level loaded. The z axis swings by 2 units and the others by 1.
 */
using UnityEngine;

public class hoopmover : MonoBehaviour {

public Vector3 opos;
public bool hmove1 ;
public bool hmove2 ;
public bool hmove3 ;
public void Start () {
   
	hmove1 = false;
	hmove2 = false;
	hmove3 = false;
	// Offsets are always measured from this saved start, so the motion does not drift.
	opos = transform.position;

}
public void playerisactive(){
	

	// Each call schedules three more Invokes. Flags that are already true simply stay true.
	Invoke("move1", 30);
	Invoke("move2", 50);
	Invoke("move3", 70);

}
public void Update () {
	if(hmove3){
		float y = opos.y + Mathf.Sin(Time.timeSinceLevelLoad);
		Vector3 positionY = transform.position;
		positionY.y = y;
     	transform.position = positionY;}
	if(hmove2){
		float x = opos.x + Mathf.Sin(Time.timeSinceLevelLoad);
		Vector3 positionX = transform.position;
		positionX.x = x;
     	transform.position = positionX;}
     	if(hmove1){
     	float z = opos.z + Mathf.Sin(Time.timeSinceLevelLoad*1)*2;
     	Vector3 positionZ = transform.position;
     	positionZ.z = z;
     	transform.position = positionZ; }
     	
     }
    
   public void move1() {
		
	hmove1=true;
}
  public void move2() {
		
	hmove2=true;
}

 public void move3() {
		
	hmove3=true;
}

}
