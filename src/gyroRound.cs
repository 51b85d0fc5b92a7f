/*
 * Snaps this object's z rotation to the gyro arrow's angle in 15-degree steps, with the mass
 * center's side choosing the sign.
 */
using UnityEngine;
[System.Serializable]
public class gyroRound : MonoBehaviour
{
    private Transform gyroArrow;
    private Transform massCenter;
    public virtual void Start()
    {
        gyroArrow = GameObject.Find("arrow").transform;
        massCenter = GameObject.Find("massCenter").transform;
    }
    public virtual void LateUpdate()
    {
        // An arrow x angle of 30 gives -300 with the center right of zero and 300 left of it. At
        // exactly zero the rotation is kept.
        if(massCenter.localPosition.x > 0)
            transform.eulerAngles = new Vector3(0, 0, Mathf.Round((gyroArrow.eulerAngles.x + 270) / 15) * -15);
        else
            if(massCenter.localPosition.x < 0)
                transform.eulerAngles = new Vector3(0, 0, -Mathf.Round((gyroArrow.eulerAngles.x + 270) / 15) * -15);
    }
    public virtual void Main()
    {
    }
}
