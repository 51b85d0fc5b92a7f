/*
 * Shows completion as a percentage of all. It adds up the saved per-stage goal flags for stages
 * from through to and rounds the ratio. For example, 12 flags with all set to 30 shows 40%.
 */
using UnityEngine;

public class progress : MonoBehaviour {

	public int all;
	public int from;
	public int to;
	
	private float allcount;
	
	public void loading () {
		int per = 0;
		int time = 0;
		int count = 0;
		for (int i = from; i <= to; i++) {
			per += PlayerPrefs.GetInt ("stage"+i+"Per", 0);
			time += PlayerPrefs.GetInt ("stage"+i+"Time", 0);
			count += PlayerPrefs.GetInt ("stage"+i+"Count", 0);
		}
		allcount += per+time+count;
		((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = "游戏进度" + Mathf.Round((allcount/all)*100) + "%";
	}	
	
	void Main () {
		loading ();
	}
}
