/*
 * Cross-fades the persistent music object to the track chosen for the current stage. After a
 * one-second wait the coroutine looks up the cloned music box and picks a clip from the stage
 * number in pauseMenu.stage. It stops early if that clip is already set. Otherwise it fades the
 * volume down, swaps and restarts the clip, then fades back up. Stage 0, stages above 60 and a
 * saved sound setting of 0 leave the music untouched.
 */
using UnityEngine;
using System.Collections;

public class musicChanger : MonoBehaviour {
	/// <summary>
	/// This is the instance Instantiate makes from a prefab named musicBox, since Unity appends
	/// (Clone) to the names of such copies.
	/// </summary>
	private GameObject source;
	/// <summary>
	/// This is SmoothDamp's running speed. The fade-out and the fade-in share it, so the second
	/// fade starts from whatever speed the first one left.
	/// </summary>
	private float velocity;
	
	IEnumerator musicChangerFunc () {
		if (PlayerPrefs.GetInt("sound") == 0) yield break;
		yield return new WaitForSeconds (1);
		if (GameObject.Find("musicBox(Clone)")) source = GameObject.Find ("musicBox(Clone)");
		else {
			Debug.Log ("musicBox was broken");
			yield break;
		}
		// The ten-stage ranges do not overlap, so at most one branch runs. For example, stage 15
		// fails this test and takes the audio1 branch below.
		if (pauseMenu.stage > 0 && pauseMenu.stage <= 10) {
			if (source.audio.clip == dontDestroy.audio2) yield break;
			// SmoothDamp only approaches zero, so the loop stops at 0.01 instead of waiting for
			// exact silence.
			while (source.audio.volume > 0.01f) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 0, ref velocity, 1);
				yield return null;
			}
			source.audio.clip = dontDestroy.audio2;
			source.audio.Play();
			while (source.audio.volume < 0.95f) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 1, ref velocity, 1);
				yield return null;
			}
			// This snaps the last few percent, because the fade-in loop exits at 0.95.
			source.audio.volume = 1;
		}
		if (pauseMenu.stage > 10 && pauseMenu.stage <= 20) {
			if (source.audio.clip == dontDestroy.audio1) yield break;
			while (source.audio.volume > 0.01f) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 0, ref velocity, 1);
				yield return null;
			}
			source.audio.clip = dontDestroy.audio1;
			source.audio.Play();
			while (source.audio.volume < 0.95f) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 1, ref velocity, 1);
				yield return null;
			}
			source.audio.volume = 1;
		}
		if (pauseMenu.stage > 20 && pauseMenu.stage <= 30) {
			if (source.audio.clip == dontDestroy.audio3) yield break;
			while (source.audio.volume > 0.01f) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 0, ref velocity, 1);
				yield return null;
			}
			source.audio.clip = dontDestroy.audio3;
			source.audio.Play();
			while (source.audio.volume < 0.95f) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 1, ref velocity, 1);
				yield return null;
			}
			source.audio.volume = 1;
		}
		if (pauseMenu.stage > 30 && pauseMenu.stage <= 40) {
			if (source.audio.clip == dontDestroy.audio1) yield break;
			while (source.audio.volume > 0.01f) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 0, ref velocity, 1);
				yield return null;
			}
			source.audio.clip = dontDestroy.audio1;
			source.audio.Play();
			while (source.audio.volume < 0.95f) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 1, ref velocity, 1);
				yield return null;
			}
			source.audio.volume = 1;
		}
		if (pauseMenu.stage > 40 && pauseMenu.stage <= 50) {
			if (source.audio.clip == dontDestroy.audio3) yield break;
			while (source.audio.volume > 0.01f) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 0, ref velocity, 1);
				yield return null;
			}
			source.audio.clip = dontDestroy.audio3;
			source.audio.Play();
			while (source.audio.volume < 0.95f) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 1, ref velocity, 1);
				yield return null;
			}
			source.audio.volume = 1;
		}
		if (pauseMenu.stage > 50 && pauseMenu.stage <= 60) {
			if (source.audio.clip == dontDestroy.audio1) yield break;
			while (source.audio.volume > 0.01f) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 0, ref velocity, 1);
				yield return null;
			}
			source.audio.clip = dontDestroy.audio1;
			source.audio.Play();
			while (source.audio.volume < 0.95f) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 1, ref velocity, 1);
				yield return null;
			}
			source.audio.volume = 1;
		}
	}
	
	void Main () {
		StartCoroutine (musicChangerFunc ());
	}
}
