/*
 * Shows the elapsed play time as minutes:seconds in this object's TextMesh every frame. Time spent
 * paused or with a win or fail menu open is left out. The whole minutes and seconds are also
 * published in static fields.
 */
using System;
using UnityEngine;

[Serializable]
public class timer : MonoBehaviour
{
    private float inPause = default(float);

    private float inGame = default(float);

    private float time = default(float);

    [NonSerialized]
    public static int min;

    [NonSerialized]
    public static int sec;

    public virtual void Start()
    {
        this.inPause = 0;
        this.inGame = 0;
        this.time = 0;
    }

    public virtual void Update()
    {
        if ((pauseMenu.pause) || (stageBraker.winMenu) || (stageBraker.failedMenu))
        {
            // Paused frames still add to inGame, so subtracting inPause removes them from the
            // total.
            this.inPause += Time.deltaTime;
        }
        this.inGame += Time.deltaTime;
        this.time = this.inGame - this.inPause;
        timer.min = Mathf.FloorToInt(this.time / 60);
        timer.sec = Mathf.FloorToInt(this.time) - timer.min * 60;
        // Seconds below ten get a leading zero: 75.4 s gives 1:15, while 65 s gives 1:05.
        if (timer.sec > 9)
        {
            ((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = timer.min + ":" + timer.sec;
        }
        else
        {
            ((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = timer.min + ":0" + timer.sec;
        }
    }

    public virtual void Main()
    {
    }
}
