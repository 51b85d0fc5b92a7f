/*
 * Spins the object and saves its z angle each frame. Start restores that angle, so the spin
 * carries over between scenes.
 */
using UnityEngine;

public class rotation : MonoBehaviour {
	public int x_speed;
	public int y_speed;
	public int z_speed;
	
	void Start () {
		Vector3 angles = transform.eulerAngles;
		angles.z = PlayerPrefs.GetFloat ("rotate");
		transform.eulerAngles = angles;
	}
	
	void Update () {
		transform.Rotate (Time.deltaTime*x_speed, Time.deltaTime*z_speed, Time.deltaTime*y_speed);
		PlayerPrefs.SetFloat ("rotate", transform.eulerAngles.z);
	}
	
	void Main () {
	}
}
