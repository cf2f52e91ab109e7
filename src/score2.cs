/*
 * When a collider tagged "ball" leaves this trigger, sets hitScore2 on its BasketballScript. The
 * other callbacks do nothing.
 */
using UnityEngine;

public class Score2 : MonoBehaviour {



	public void Update () {
	
	}
	
	public void Start () {
	
	}
	public void OnDisable () {
	
	}
	
	public void OnTriggerExit (Collider other) {
			if (other.gameObject.tag == "ball") {
			BasketballScript basketball = other.gameObject.GetComponent<BasketballScript>();
				basketball.hitScore2 = true;
			}
		}
		
}
