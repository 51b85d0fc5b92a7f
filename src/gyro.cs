/*
 * Moves a mass-center marker to show the current physics gravity and turns an arrow toward it
 * every physics step. Gravity comes from the device accelerometer, or, with pseudoGrav on, from
 * arrow keys that shift it in steps of 50. The marker's local x and y are ten times the gravity's
 * x and y. The arrow looks at the marker, using the marker's forward axis as its up.
 */
using UnityEngine;
[System.Serializable]
public class gyro : MonoBehaviour
{
    public Transform massCenter;
    public Transform arrow;
    public bool pseudoGrav;
    private int pX;
    private int pY;
    private float gravityG;
    public gyro()
    {
        pseudoGrav = true;
        // Scale from accelerometer units to gravity: an x reading of 0.5 gives gravity.x 32.5.
        gravityG = 65;
    }
    public virtual void FixedUpdate()
    {
        Vector3 gravity;
        Vector3 center;
        if(!massCenter)
            Debug.Log("prefab -gyro- was broken!");
        else
        {
            if(!pseudoGrav)
            {
                gravity = Physics.gravity;
                gravity.x = Input.acceleration.x * gravityG;
                Physics.gravity = gravity;
                gravity = Physics.gravity;
                gravity.y = Input.acceleration.y * gravityG;
                Physics.gravity = gravity;
            }
            else
            {
                // Each key press moves gravity by 50 on one axis. Left lowers x and right raises
                // it. pX and pY count the moves (left counts up in pX), so each axis stops two
                // presses from where it started.
                if(Input.GetKeyDown("up") && pY < 100)
                {
                    gravity = Physics.gravity;
                    gravity.y += 50;
                    Physics.gravity = gravity;
                    pY += 50;
                }
                if(Input.GetKeyDown("down") && pY > -100)
                {
                    gravity = Physics.gravity;
                    gravity.y -= 50;
                    Physics.gravity = gravity;
                    pY -= 50;
                }
                if(Input.GetKeyDown("left") && pX < 100)
                {
                    gravity = Physics.gravity;
                    gravity.x -= 50;
                    Physics.gravity = gravity;
                    pX += 50;
                }
                if(Input.GetKeyDown("right") && pX > -100)
                {
                    gravity = Physics.gravity;
                    gravity.x += 50;
                    Physics.gravity = gravity;
                    pX -= 50;
                }
            }
            center = massCenter.localPosition;
            // With gravity.x at 32.5 the marker sits at local x 325. Its z position is left
            // unchanged.
            center.x = Physics.gravity.x * 10;
            massCenter.localPosition = center;
            center = massCenter.localPosition;
            center.y = Physics.gravity.y * 10;
            massCenter.localPosition = center;
            // A zero y from the gyroscope's gravity overrides the marker's y with -1, whatever the
            // physics gravity is.
            if(Input.gyro.gravity.y == 0)
            {
                center = massCenter.localPosition;
                center.y = -1;
                massCenter.localPosition = center;
            }
            // The arrow points from its own position to the marker. gyroRound reads its angle in
            // LateUpdate.
            Vector3 up = massCenter.TransformDirection(Vector3.forward);
            Vector3 toCenter = massCenter.position - arrow.position;
            arrow.rotation = Quaternion.LookRotation(toCenter, up);
        }
    }
    public virtual void Main()
    {
    }
}
