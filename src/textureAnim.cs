using System;
using UnityEngine;

[Serializable]
public class textureAnim : MonoBehaviour
{
    private float randx = default(float);

    private float randy = default(float);

    private float velocity = default(float);

    private float velocityY = default(float);

    /// <summary>
    /// Called every 3 seconds from Main and picks a new target offset in [-1, 1] on each axis.
    /// </summary>
    public virtual void randomiser()
    {
        this.randx = UnityEngine.Random.Range((float) -1, (float) 1);
        this.randy = UnityEngine.Random.Range((float) -1, (float) 1);
    }

    public virtual void LateUpdate()
    {
        // Each axis keeps its own damping velocity. Each call reads materials[0], which can give
        // this renderer its own material instances.
        renderer.materials[0].mainTextureOffset = new Vector2(Mathf.SmoothDamp(renderer.materials[0].mainTextureOffset.x, this.randx, ref this.velocity, 3), Mathf.SmoothDamp(renderer.materials[0].mainTextureOffset.y, this.randy, ref this.velocityY, 3));
    }

    public virtual void Main()
    {
        this.InvokeRepeating("randomiser", (float) 0, (float) 3);
    }
}
