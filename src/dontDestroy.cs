/*
 * Keeps its object alive across scene loads and copies its three clips into statics on Awake; Main
 * waits one frame, then stops the object's audio if the saved sound preference is 0.
 */
using System;
using UnityEngine;

[Serializable]
public class dontDestroy : MonoBehaviour {
	public AudioClip a1;
	public AudioClip a2;
	public AudioClip a3;
	[NonSerialized]
	public static AudioClip audio1,audio2,audio3;
	public virtual void Awake () {
		audio1 = a1;
		audio2 = a2;
		audio3 = a3;
		DontDestroyOnLoad (transform.gameObject);
	}
	public virtual System.Collections.IEnumerator Main () {
		yield return null;
		if (PlayerPrefs .GetInt ("sound") == 0)
			gameObject.audio.Stop();
	}
}
