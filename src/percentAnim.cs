/*
 * After 0.7 seconds, plays the percentReverse animation on the shared percent text.
 */
using UnityEngine;
using System.Collections;

public class percentAnim : MonoBehaviour {
	
	IEnumerator Start () {
		yield return new WaitForSeconds (0.7f);
		bodyInstanser.PText.animation.Play("percentReverse");
	}
	
	void Main () {
		
	}
}
