/*
 * Destroys its object lifeTime seconds after the component starts.
 */
using System;
using UnityEngine;

[Serializable]
public class destroyer : MonoBehaviour {
	public float lifeTime;
	public virtual void Start () {
		Destroy(gameObject, lifeTime);
	}
	public virtual void Main () {}
}
