/*
 * Loads the stages scene when a mouse press lands on stageText's collider, tested by casting the
 * mouse ray.
 */
using UnityEngine;

public class stageSelectMenu : MonoBehaviour {
	public GameObject stageText;
	public RaycastHit hit;

	void Update () {
		if (Input.GetMouseButtonDown(0))
			if (stageText.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))  
				Application.LoadLevel ("stages");
		
		
	}
	
	void Main () {
		
	}
}
