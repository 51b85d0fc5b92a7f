/*
 * A press-shrink button like button that toggles a credits view on release over its collider when
 * isItScene is set. It does not load a scene. The view hides playButton and puts a label on
 * backButton; toggling back shows playButton and blanks that label.
 */
using System;
using UnityEngine;

[Serializable]
public class creditsButton : MonoBehaviour {
	public RaycastHit hit;
	public String scene;
	public bool isItScene = false;
	public GameObject creditsGo, playButton, backButton;
	private bool toggle = false;
	float scalex, scaley;
	[NonSerialized]
	public static GameObject clickSource;
	public virtual void Start () {
		scalex = transform.localScale.x;
		scaley = transform.localScale.y;
		clickSource = GameObject.Find("clickSource");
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
			if(gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
				if (isItScene) {
					// toggle flips before credits() reads it, so the first release opens the
					// credits view.
					toggle = !toggle;
					credits();
				}
		}
		if (Input.GetMouseButtonDown(0)) {
			if(gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)) {
				float b = transform.localScale.x / 110 * 100;
				Vector3 c = transform.localScale;
				c.x = b;
				transform.localScale = c;
				float d = transform.localScale.y / 110 * 100;
				Vector3 e = transform.localScale;
				e.y = d;
				transform.localScale = e;
				if (PlayerPrefs.GetInt("sound") == 1) {
					// The click sound starts 0.96 seconds into the clip, later than in the other
					// buttons.
					clickSource.audio.time = 0.96f;
					clickSource.audio.Play();
				}
			}
		}
	}
	public virtual void credits () {
		if(toggle) {
			playButton.active = false;
			(backButton.GetComponent(typeof(TextMesh))as TextMesh).text = "返回";
			(creditsGo.GetComponent(typeof(TextMesh))as TextMesh).text = "";
		}
		else {
			playButton.active = true;
			(backButton.GetComponent(typeof(TextMesh))as TextMesh).text = "";
			(creditsGo.GetComponent(typeof(TextMesh))as TextMesh).text = "";
		}
	}
	public virtual void Main () {}
}
