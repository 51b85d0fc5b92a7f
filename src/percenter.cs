/*
 * Pulses an object's scale in up to three SmoothDamp phases: grow, shrink, then grow large. Each
 * frame it copies x into y and leaves z alone. It then waits lifeTime seconds before hiding and
 * destroying the object.
 */
using UnityEngine;
using System.Collections;

public class percenter : MonoBehaviour {
	
	public float lifeTime;
	public float delay;
	
	public bool step1;
	public bool step2;
	public bool step3;
	
	/// <summary>
	/// All three phases share this value, so each phase starts with the speed the previous one
	/// ended on.
	/// </summary>
	private float velocity;
	
	public percenter() {
		step1 = true;
		step2 = true;
		step3 = true;
	}
	
	
	IEnumerator Start () {
		if (step1) {
			// Each target lies past its stop value, here 2.5 beyond 2. SmoothDamp only nears its
			// target, so it still crosses the stop value and the loop ends.
			while (transform.localScale.x < 2) {
				transform.localScale = new Vector3 (Mathf.SmoothDamp (transform.localScale.x, 2.5f, ref velocity, 0.1f), transform.localScale.y, transform.localScale.z);
				transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.x, transform.localScale.z);
				yield return null;
			}
		}
		if (step2) {
			while (transform.localScale.x > 1.5f) {
				transform.localScale = new Vector3 (Mathf.SmoothDamp (transform.localScale.x, 0.5f, ref velocity, 0.4f), transform.localScale.y, transform.localScale.z);
				transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.x, transform.localScale.z);
				yield return null;
			}
		}
		if (step3) {
			while (transform.localScale.x < 5.5f) {
				transform.localScale = new Vector3 (Mathf.SmoothDamp (transform.localScale.x, 6, ref velocity, 0.1f), transform.localScale.y, transform.localScale.z);
				transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.x, transform.localScale.z);
				yield return null;
			}
		}
		yield return new WaitForSeconds (lifeTime);
		// The object is hidden and destroyed one second later. Destroy comes first, as hiding the
		// object stops this coroutine.
		Destroy (gameObject, 1);
		gameObject.active = false;
		yield return null;
	}
	
	void Main () {}
}
