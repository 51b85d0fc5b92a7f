/*
 * A sound toggle with the same press-shrink behaviour as button. Each press on its collider flips
 * the saved sound preference, shifts the texture to the matching half and enables or disables the
 * audio on the persistent musicBox clone found in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class buttonSound : MonoBehaviour {
	public RaycastHit hit;
	float scalex, scaley;
	private GameObject musicBox;
	[NonSerialized]
	public static GameObject clickSource;
	public virtual void Start () {
		scalex = transform.localScale.x;
		scaley = transform.localScale.y;
		musicBox = GameObject.Find("musicBox(Clone)");
		clickSource = GameObject.Find("clickSource");
		// An offset of 0.5 shifts the texture by half its width to show sound off; 0 shows sound
		// on.
		if (PlayerPrefs.GetInt("sound") == 0)
			gameObject.renderer.material.mainTextureOffset = new Vector2(0.5f, 0);
		else
			gameObject.renderer.material.mainTextureOffset = new Vector2(0, 0);
	}
	public virtual void Update () {
		if (Input.GetMouseButtonUp(0)) {
			float x = scalex;
			Vector3 y = transform.localScale;
			y.x = x;
			transform.localScale = y;
			float z = scaley;
			Vector3 a = transform.localScale;
			a.y = z;
			transform.localScale = a;
		}
		if (Input.GetMouseButtonDown(0)) {
			if((gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))) {
				// The toggle runs first, so the click below plays only when this press turned
				// sound on, starting 0.2 seconds into the clip.
				sound();
				float b = transform.localScale.x / 110*100;
				Vector3 c = transform.localScale;
				c.x = b;
				transform.localScale = c;
				float d = transform.localScale.y / 110*100;
				Vector3 e = transform.localScale;
				e.y = d;
				transform.localScale = e;
				if (PlayerPrefs.GetInt("sound") == 1) {
					clickSource.audio.time = 0.2f;
					clickSource.audio.Play();
				}
			}
		}
	}
	public virtual void sound () {
		// A missing key reads as 0, so the first press turns sound on.
		if (PlayerPrefs.GetInt("sound") != 0) {
			PlayerPrefs.SetInt("sound", 0);
			gameObject.renderer.material.mainTextureOffset = new Vector2(0.5f, 0);
			musicBox.audio.enabled = false;
		} else {
			PlayerPrefs.SetInt ("sound", 1);
			gameObject.renderer.material.mainTextureOffset = new Vector2(0, 0);
			musicBox.audio.enabled = true;
		}
	}
	public virtual void Main () {}
}
