/*
 * Tiles the material's texture by the object's world x scale divided by 51.2 and offsets it so it
 * stays centered. For example, scale 25.6 gives tiling 0.5 and offset 0.25.
 */
using UnityEngine;
[System.Serializable]
public class material : MonoBehaviour
{
    private float transScX;
    public virtual void Start()
    {
        renderer.material = verificationZone.instMat;
    }
    public virtual void FixedUpdate()
    {
        transScX = gameObject.transform.lossyScale.x;
        renderer.material.mainTextureScale = new Vector2(transScX / 51.2f, transScX / 51.2f);
        renderer.material.mainTextureOffset = new Vector2(0.5f - transScX / 51.2f / 2, 0.5f - transScX / 51.2f / 2);
    }
    public virtual void Main()
    {
    }
}
