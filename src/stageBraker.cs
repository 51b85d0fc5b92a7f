/*
 * Runs the end-of-stage screens once other code sets winMenu or failedMenu. Start resets both
 * flags, then a frame later fills the goal texts from bodyInstanser and greys all three stars. On
 * the first LateUpdate after a flag is set, the matching coroutine plays its banner animation and
 * then shows the menu. A win also records goals and lights the stars for those met. Menu buttons
 * are hit-tested by casting the mouse ray against their colliders.
 */
using UnityEngine;
using System.Collections;

public class stageBraker : MonoBehaviour {
	[System.NonSerialized]
	public static bool winMenu = false;
	[System.NonSerialized]
	public static bool failedMenu = false;
	public GameObject winBackMenu;
	public GameObject complete;
	public GameObject nextStageButton;
	public GameObject replayButton;
	public GameObject wExitButton;
	public GameObject failedBackMenu;
	public GameObject falsemen;
	public GameObject retryButton;
	public GameObject fExitButton;
	public GameObject pauseButton;
	
	public GameObject soundButton;
	
	public RaycastHit hit;
	
	
	
	/// <summary>
	/// Ensures the win or failed coroutine starts only once per scene.
	/// </summary>
	private bool zapusk = false;
	private float velocity;
	
	public GameObject timerGO;
	public GameObject percentGO;
	public GameObject bodysGO;
	public GameObject[] stars; 
	public GameObject zadanie; 
	
	public Material trueMat;
	public Material falseMat;
	
	int stage;
	
	IEnumerator Start () {
		winMenu = false;
		failedMenu = false;
		zapusk = false;
		yield return null;
		((TextMesh)percentGO.GetComponent(typeof(TextMesh))).text = "填充超过\n"+bodyInstanser.zadanieP+"%的区域";
		((TextMesh)timerGO.GetComponent(typeof(TextMesh))).text = "在"+bodyInstanser.zadanieTm+":"+bodyInstanser.zadanieTs+"前\n完成填充";
		((TextMesh)bodysGO.GetComponent(typeof(TextMesh))).text = "最多使用\n"+bodyInstanser.zadanieB+"个形状";
		stars[0].renderer.material = falseMat;
		stars[1].renderer.material = falseMat;
		stars[2].renderer.material = falseMat;
	}
	
	void LateUpdate () {
		if (winMenu) {
			if (!zapusk){
				pauseButton.SetActiveRecursively (false);
				StartCoroutine(win());
				zapusk = true;
			}
			
			
			
			if (Input.GetMouseButtonDown(0)) {
				if (nextStageButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
					if (PlayerPrefs.GetInt("progress") >= pauseMenu.stage * 2) nextStage (); else locked();
				if (replayButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
					restart();
				if (wExitButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
					exit();
			}
		}
		if (failedMenu) {
			if (!zapusk){
				pauseButton.SetActiveRecursively (false);
				StartCoroutine(failed());
				zapusk = true;
			}
			if (Input.GetMouseButtonDown(0)) {
				if (retryButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
					restart ();
				if (fExitButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
					exit ();
			}
		}
	}
	
	IEnumerator win() {
		complete.active = true;
		bodyInstanser.input = false;
		// The menu appears only after the banner's animation clip has run its full length.
		yield return new WaitForSeconds (complete.animation.clip.length);
		complete.active = false;
		winBackMenu.SetActiveRecursively (true);
		zadanie.SetActiveRecursively(true);
		soundButton.active = true;
		StartCoroutine(starsView ());
	}
	
	IEnumerator failed() {
		falsemen.active = true;
		bodyInstanser.input = false;
		yield return new WaitForSeconds (falsemen.animation.clip.length);
		falsemen.active = false;
		pauseButton.SetActiveRecursively (false);
		failedBackMenu.SetActiveRecursively (true);
		zadanie.SetActiveRecursively(true);
		soundButton.active = true;
	}
	
	void locked () {
		((TextMesh)nextStageButton.GetComponent(typeof(TextMesh))).text = "锁定";
	}
	
	void nextStage () {
		// Stage numbers double as build indices, so the next stage is the next scene in the build.
		Application.LoadLevel(pauseMenu.stage+1);
	}
	
	void restart () {
		Application.LoadLevel(pauseMenu.stage);
	}
	
	void exit() {
		Application.LoadLevel("menu");
	}
	
	IEnumerator starsView () {
		// saving runs before any delay. Stars met now that were also earned before light at once,
		// and new ones light after the 0.3-second steps.
		saving ();

		// The percent is rounded to one decimal. A GPcomplite of 0.8567 gives 856.7, which rounds
		// to 857 and then becomes 85.7, passing a zadanieP of 85.
		if (Mathf.Round(bodyInstanser.GPcomplite*1000)/10 >= bodyInstanser.zadanieP) {
			yield return new WaitForSeconds(0.3f);
			stars[0].renderer.material = trueMat;
			stars[0].animation.Play();
		}
		// Compares the timer's total seconds against the time limit converted the same way.
		if (timer.sec + timer.min*60 <= bodyInstanser.zadanieTs + bodyInstanser.zadanieTm*60) {
			yield return new WaitForSeconds(0.3f);
			stars[1].renderer.material = trueMat;
			stars[1].animation.Play();
		}
		
		if (bodyInstanser.count <= bodyInstanser.zadanieB) {
			yield return new WaitForSeconds(0.3f);
			stars[2].renderer.material = trueMat;
			stars[2].animation.Play();
		}
	}
	
	void saving() {
		stage = pauseMenu.stage;
		if (Mathf.Round(bodyInstanser.GPcomplite*1000)/10 >= bodyInstanser.zadanieP) {
			// The stage's key stays 0 only until this goal is first met, so progress rises once
			// per goal per stage.
			if (PlayerPrefs.GetInt ("stage" + stage + "Per") == 0) PlayerPrefs.SetInt ("progress", (PlayerPrefs.GetInt ("progress")+1));
			else stars[0].renderer.material = trueMat;
			PlayerPrefs.SetInt ("stage" +stage + "Per", 1);
		}
		
		
		if (timer.sec + timer.min*60 <= bodyInstanser.zadanieTs + bodyInstanser.zadanieTm*60) {
			if (PlayerPrefs.GetInt ("stage" + stage + "Time") == 0) PlayerPrefs.SetInt ("progress", (PlayerPrefs.GetInt ("progress")+1));
			 else stars[1].renderer.material = trueMat;
			PlayerPrefs.SetInt ("stage" +stage + "Time", 1);
		} 
		
		
		if (bodyInstanser.count <= bodyInstanser.zadanieB) {
			if (PlayerPrefs.GetInt ("stage" + stage + "Count") == 0) PlayerPrefs.SetInt ("progress", (PlayerPrefs.GetInt ("progress")+1));
			 else stars[2].renderer.material = trueMat;
			 PlayerPrefs.SetInt ("stage" +stage + "Count", 1);
		}
	}
	
	void Main () {
		
	}
}
