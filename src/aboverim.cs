/*
 * When a collider tagged "ball" leaves this trigger, sets aboveRim on its BasketballScript. The
 * other callbacks do nothing.
 */
using UnityEngine;

public class aboveRim : MonoBehaviour {

	public void Update () {
	
	}
	public void Start () {
	
	}
	public void OnDisable () {
	
	}
	
	public void OnTriggerExit (Collider other) {
			if (other.gameObject.tag == "ball") {
			BasketballScript basketball = other.gameObject.GetComponent<BasketballScript>();
				basketball.aboveRim = true;
			}
		}
		
}
