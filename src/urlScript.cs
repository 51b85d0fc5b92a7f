/*
 * Gives a clickable object press feedback: pressing the mouse over its collider shrinks it and may
 * play a click, and releasing anywhere restores its size, opening url when released over it with
 * isItUrl set.
 */
using UnityEngine;

[System.Serializable]
public class urlScript : MonoBehaviour 
{
	public RaycastHit hit;
	// extra variables for links
	public string url;
	public bool isItUrl = false;

	/// <summary>
	/// Scale saved at Start; each release restores these, undoing the press shrink.
	/// </summary>
	private float scalex;
	private float scaley;
	
	/// <summary>
	/// Static, so every instance shares it, and each Start looks it up by name again.
	/// </summary>
	[System.NonSerialized]
	public static GameObject clickSource;
	
	public void Start () 
	{
		scalex =  this.transform.localScale.x;
		scaley = this.transform.localScale.y;
		clickSource = GameObject.Find("clickSource");
	}

	public void Update() 
	{
		if (Input.GetMouseButtonUp(0))
		{
			Vector3 scale = this.transform.localScale;
			scale.x = scalex;
			this.transform.localScale = scale;
			scale = this.transform.localScale;
			scale.y = scaley;
			this.transform.localScale = scale;
			
			if (this.gameObject.collider.Raycast (Camera.main.ScreenPointToRay(Input.mousePosition),out hit,Mathf.Infinity) == true && isItUrl == true)
			{
					Application.OpenURL(url);
			}	
		}
		
		if (Input.GetMouseButtonDown(0))
		{	
			if (this.gameObject.collider.Raycast (Camera.main.ScreenPointToRay(Input.mousePosition),out hit,Mathf.Infinity) == true)
			{
				Vector3 scale = this.transform.localScale;
				// Divides by 110 then multiplies by 100, so an x of 1.1 becomes 1.0.
				scale.x = (this.transform.localScale.x/110)*100;
				this.transform.localScale = scale;
				scale = this.transform.localScale;
				scale.y = (this.transform.localScale.y/110)*100;
				this.transform.localScale = scale;
					
				if (PlayerPrefs.GetInt("sound") == 1)
				{
					clickSource.audio.time = (float)0.96;
					clickSource.audio.Play();
				}
			}
		}
	}
}
