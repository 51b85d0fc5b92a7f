/*
 * Scrolls the textures of the first three materials sideways, each at its own speed per second, so
 * the renderer needs at least three materials.
 */
using UnityEngine;

public class pauseBackgroundScroll : MonoBehaviour {

	public float speed1;
	public float speed2;
	public float speed3;
	
	void Update () {
		this.renderer.materials[0].mainTextureOffset += new Vector2 (speed1 * Time.deltaTime, 0);
		this.renderer.materials[1].mainTextureOffset += new Vector2 (speed2 * Time.deltaTime, 0);
		this.renderer.materials[2].mainTextureOffset += new Vector2 (speed3 * Time.deltaTime, 0);
	}
	
	void Main () {}
}
