using UnityEngine;

public class pauseBoolean : MonoBehaviour {
	private Vector3 rbVelocity;
	private Vector3 rbAngVelocity;
	private bool pause;
	
	void Update () {
		// Without a rigidbody there is nothing to freeze, so only the object's name is logged.
		if (!rigidbody) Debug.Log("rigidbody?"+gameObject.name);
		else{
			// Waking the body each frame keeps it simulated while it is not paused.
			if (rigidbody.IsSleeping()) rigidbody.WakeUp();
			// Velocities are saved on the first paused frame, before the body turns kinematic; the
			// pause flag makes the save and the restore each run only once.
			if (pauseMenu.pause && !pause) {
				rbVelocity = rigidbody.velocity;
				rbAngVelocity = rigidbody.angularVelocity;
				rigidbody.isKinematic = true;
				pause = true;
			}
			if (!pauseMenu.pause && pause) {
				rigidbody.isKinematic = false;
				// Restoring the saved motion lets the body continue as it was when the pause
				// started.
				rigidbody.velocity = rbVelocity;
				rigidbody.angularVelocity = rbAngVelocity;
				rbVelocity = Vector3.zero;
				rbAngVelocity = Vector3.zero;
				pause = false;
			}
		}
	}
	
	void Main () {}
}
