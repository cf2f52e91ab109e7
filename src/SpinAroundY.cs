/*
 * Turns this object about its y axis at 30 degrees per second.
 */
using UnityEngine;

public class SpinAroundY : MonoBehaviour {

	public void Update () {
		transform.Rotate(0, 30*Time.deltaTime, 0);
	}
}
