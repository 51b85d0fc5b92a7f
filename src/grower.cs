using System;
using UnityEngine;

[Serializable]
public class grower : MonoBehaviour {
	public float speed;
	/// <summary>
	/// Share of the shape's box that the shape fills, e.g. 1 for a square, 0.785 for a circle.
	/// </summary>
	public float fill;
	private bool contact = false;
	private bool counted = false;
	public virtual void Start () {
		rigidbody.isKinematic = true;
	}
	/// <summary>
	/// Grows while the press that placed the shape is held, until its first contact. The release
	/// is counted here, before bodyInstanser checks win and fail in the same frame.
	/// </summary>
	public virtual void FixedUpdate () {
		if (counted)
			return;
		if (Input.GetMouseButton(0) && bodyInstanser.freshBody == transform) {
			if (!contact)
				transform.localScale = transform.localScale * (1 + speed * Time.deltaTime);
			bodyInstanser.GPrealTime = transform.lossyScale.x * transform.lossyScale.y * fill;
		}
		else {
			bodyInstanser.GPcomplite += transform.lossyScale.x * transform.lossyScale.y * fill / bodyInstanser.GP;
			bodyInstanser.GPrealTime = 0;
			rigidbody.isKinematic = false;
			counted = true;
		}
	}
	public virtual void OnCollisionEnter () {
		contact = true;
	}
	public virtual void Main () {}
}
