/*
 * Loads the menu scene when a left-click ray from the main camera hits the stageText object's
 * collider.
 */
using System;
using UnityEngine;

[Serializable]
public class backToMenu : MonoBehaviour {
	public GameObject stageText;
	public RaycastHit hit;
	public virtual void Update () {
		if(Input.GetMouseButtonDown(0))
			if(stageText.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
				Application.LoadLevel("menu");
	}
	public virtual void Main () {}
}
