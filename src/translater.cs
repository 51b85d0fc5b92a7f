/*
 * Every late frame sets this object's local x and y scale to (target scale + count) / target scale
 * on each axis.
 */
using System;
using UnityEngine;

[Serializable]
public class translater : MonoBehaviour
{
    public Transform target = default(Transform);

    public float xCount = default(float);

    public float yCount = default(float);

    public float zCount = default(float);

    public float yPos = default(float);

    public virtual void LateUpdate()
    {
        // For example, a target x scale of 2 with xCount 1 gives an x scale of 1.5.
        float newX = (target.localScale.x + this.xCount) / target.localScale.x;
        Vector3 scale = transform.localScale;
        scale.x = newX;
        transform.localScale = scale;
        float newY = (target.localScale.y + this.yCount) / target.localScale.y;
        scale = transform.localScale;
        scale.y = newY;
        transform.localScale = scale;
    }

    public virtual void Main()
    {
    }
}
