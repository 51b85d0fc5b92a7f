/*
 * Handles the in-level pause menu and publishes the shared pause flag and stage number that other
 * scripts read. Clicks are tested by casting the mouse ray against each button's collider.
 * Pressing pause toggles the menu. Restart needs both the press and the release on its button
 * before the level reloads. The pause flag is set true in Start, so a level begins paused.
 */
using UnityEngine;
using System.Collections;

public class pauseMenu : MonoBehaviour {
	public int LEVEL;
	[System.NonSerialized]
	public static bool pause = true;
	[System.NonSerialized]
	public static int stage;
	
	public GameObject pauseButton;
	public GameObject restartButton;
	public GameObject playButton;
	public GameObject exitButton;
	public bool exit;

	public GameObject soundButton;
	

	public GameObject gravityCountText;
	public bool restart;
	
	public GameObject pauseMenuPrefab;

	public RaycastHit hit;
	void Start () {
		pause = true;
		// Stage restarts load build index stage, so LEVEL must equal this scene's build index.
		stage = LEVEL;
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)) { 
			if (pauseButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)
			    ||
			    playButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)
			    )StartCoroutine(pauseChanger());
			if (restartButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
				restart = true;
			if(exitButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)
			   || 
			   playButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)
			   ) exit = true;
		}
		if(Input.GetMouseButtonUp(0) && pause) {

			if (restart)
			if (restartButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)){
				pause=!pause;
				StartCoroutine(reloadLevel());
			}
			
			if (exit && exitButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)
			    ||
			    playButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)
			    ) Application.LoadLevel ("menu");

			// Both flags are cleared on every release while paused, so a press only counts if it
			// is released on the same button.
			restart = false;
			exit = false;
		}
	}
	
	IEnumerator reloadLevel() {
		yield return null;
		Application.LoadLevel (LEVEL);
	}
	
	IEnumerator pauseChanger() {
		if (!pause) {
			pauseMenuPrefab.SetActiveRecursively (true);
			soundButton.active = true;
			pause = true;
			bodyInstanser.input = false;
			yield break;
		}
		if (pause) {
			pause = false;
			pauseMenuPrefab.SetActiveRecursively (false);
			soundButton.active = false;
			// Input stays off for the rest of this frame and comes back on the next one.
			yield return null;
			bodyInstanser.input = true;
			yield break;
		}
	}
	
	void Main () {
	}
}
