/*
 * Turns the object to 180 degrees about z when gravity.y exceeds 30, and back to 0 when it drops
 * below -30. In between, rev keeps the current orientation.
 */
using UnityEngine;

public class reverser : MonoBehaviour {
	
	bool rev;
	
	public reverser () {rev = true;}
	
	void LateUpdate () {
		if (!(Physics.gravity.y >= -30) && !rev) {
			Vector3 angles = transform.eulerAngles;
			angles.z = 0;
			transform.eulerAngles = angles;
			rev = true;
		}
		if (!(Physics.gravity.y <= 30) && rev) {
			Vector3 angles = transform.eulerAngles;
			angles.z = 180;
			transform.eulerAngles = angles;
			rev = false;
		}
	}
	
	void Main () {
	}
}
