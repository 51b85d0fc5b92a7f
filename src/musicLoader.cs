/*
 * Spawns the music prefab at the origin unless a clone named after it already exists.
 */
using UnityEngine;

public class musicLoader : MonoBehaviour {
	public GameObject musicSource;
	
	void Start () {
		if (!GameObject.Find (musicSource.name + "(Clone)"))
		Instantiate (musicSource.transform, new Vector3 (0, 0, 0), Quaternion.identity);
	}
	
	void Main () {
		
	}
}
