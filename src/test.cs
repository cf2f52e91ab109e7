/*
 * Logs this object's position to the console every frame.
 */
using UnityEngine;

public class test : MonoBehaviour {

	public void Update () {
	print(transform.position);
	}
}
