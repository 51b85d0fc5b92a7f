/*
 * Spins a rigidbody about z toward rotSpeed and restarts that spin after collisions or a pause.
 * Contact or pause stops the restartVertel coroutine and clears restarted. A new run then begins
 * in Update, which only keeps running once no contact is left. Each run can pick a random
 * direction, waits half a second, then eases the angular speed up with SmoothDamp.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class vertel : MonoBehaviour
{
    public float rotSpeed = default(float);

    public float leftRight = default(float);

    public bool randomiser = default(bool);

    private Vector3 newVelocity = default(Vector3);

    private bool restarted = default(bool);

    public float smoothTime = default(float);

    private Vector3 randomRotVelocity = default(Vector3);

    private int collisionCount = default(int);

    private float velocity = default(float);

    public vertel()
    {
        // leftRight is the spin direction, 1 or -1. restarted starts true, so Update starts
        // nothing until a collision or a pause clears it.
        this.leftRight = (int) 1;
        this.restarted = true;
        this.smoothTime = 0.30f;
    }

    public virtual void Update()
    {
        if (!this.restarted)
        {
            // StartCoroutine runs restartVertel up to its first yield at once, which sets
            // restarted back to true. During contact, the lines below stop it again in the same
            // frame.
            this.StartCoroutine("restartVertel", (int) 1);
        }
        if (this.collisionCount > 0)
        {
            this.StopCoroutine("restartVertel");
            this.restarted = false;
        }
        if (pauseMenu.pause)
        {
            this.StopCoroutine("restartVertel");
            this.restarted = false;
        }
    }

    public virtual IEnumerator restartVertel()
    {
        this.restarted = true;
        if (this.randomiser)
        {
            // A float in 0 to 2 gives an even choice: below 1 gives 1, otherwise -1.
            this.leftRight = UnityEngine.Random.Range((float) 0, (float) 2);
            if (!(this.leftRight >= 1))
            {
                this.leftRight = 1;
            }
            else
            {
                this.leftRight = -1;
            }
        }
        yield return new WaitForSeconds((float) 0.50);
        // The axis mixes the current linear velocity with 180 × leftRight on z; a resting body
        // with leftRight -1 gets the axis (0,0,-1).
        this.randomRotVelocity = rigidbody.velocity + new Vector3((float) 0, (float) 0, 180 * this.leftRight);
        this.newVelocity = this.randomRotVelocity.normalized * this.rotSpeed;
        // Speed is measured along the axis's z part, so a negative axis z still reads as positive
        // speed. The loop ends within 0.05 of rotSpeed or on pause.
        while (!(rigidbody.angularVelocity.z / this.randomRotVelocity.normalized.z >= this.rotSpeed - 0.05f) && !pauseMenu.pause)
        {
            float newRotSpeed = rigidbody.angularVelocity.z / this.randomRotVelocity.normalized.z;
            newRotSpeed = Mathf.SmoothDamp(newRotSpeed, this.rotSpeed, ref this.velocity, this.smoothTime);
            rigidbody.angularVelocity = this.randomRotVelocity.normalized * newRotSpeed;
            yield return null;
        }
    }

    /// <summary>
    /// Any contact clears restarted, so a new spin begins once all contacts have ended.
    /// </summary>
    public virtual void OnCollisionEnter()
    {
        this.collisionCount++;
        this.restarted = false;
    }

    public virtual void OnCollisionExit()
    {
        this.collisionCount--;
    }

    public virtual void Main()
    {
        this.StartCoroutine("restartVertel", (int) 1);
    }
}
