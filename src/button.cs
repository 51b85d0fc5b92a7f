/*
 * Makes an object act as a pressable button: a press on its collider shrinks it and plays the
 * shared click sound when the saved sound preference is 1, and any release restores its size. With
 * isItScene set, releasing over the collider loads the scene named by scene.
 */
using System;
using UnityEngine;

[Serializable]
public class button : MonoBehaviour {
	public RaycastHit hit;
	public String scene;
	public bool isItScene = false;
	float scalex, scaley;
	[NonSerialized]
	public static GameObject clickSource;
	public virtual void Start () {
		scalex = transform.localScale.x;
		scaley = transform.localScale.y;
		clickSource = GameObject.Find("clickSource");
	}
	public virtual void Update () {
		if(Input.GetMouseButtonUp(0)) {
			float x = scalex;
			Vector3 y = transform.localScale;
			y.x = x;
			transform.localScale = y;
			float z = scaley;
			Vector3 a = transform.localScale;
			a.y = z;
			transform.localScale = a;
			if(gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
				if (isItScene)
					Application.LoadLevel("" + scene);
		}
		if (Input.GetMouseButtonDown(0)) {
			if((gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))) {
				// Scaling by 100/110 turns 1.1 into 1.0; release restores the sizes saved in
				// Start.
				float b = transform.localScale.x / 110 * 100;
				Vector3 c = transform.localScale;
				c.x = b;
				transform.localScale = c;
				float d = transform.localScale.y / 110 * 100;
				Vector3 e = transform.localScale;
				e.y = d;
				transform.localScale = e;
				if (PlayerPrefs.GetInt("sound") == 1)
					clickSource.audio.Play();
			}
		}
	}
	public virtual void Main () {}
}
