/*
 * On release over its collider, hides zadanie and plane, shows the pause button, clears
 * pauseMenu.pause and sets bodyInstanser.input so shapes can be placed again.
 */
using System;
using UnityEngine;

[Serializable]
public class @continue : MonoBehaviour {
	public RaycastHit hit;
	public GameObject zadanie, plane, pauseButton;
	public virtual void Update () {
		if (Input.GetMouseButtonUp(0)) {
			if (gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)) {
				zadanie.SetActiveRecursively(false);
				bodyInstanser.input = true;
				pauseMenu.pause = false;
				pauseButton.SetActiveRecursively(true);
				plane.SetActiveRecursively(false);
			}
		}
	}
	public virtual void Main () {}
}
