/*
 * Sums the Per, Time and Count values saved in PlayerPrefs for stages from through to inclusive,
 * with missing keys counting as 0, and shows the total out of 30 in this object's TextMesh.
 */
using System;
using UnityEngine;

[Serializable]
public class chapterStar : MonoBehaviour {
	public int from;
	public int to;
	private int allcount;
	public virtual void loading () {
		int per = 0;
		int time = 0;
		int count = 0;
		for (int i = from; i <= to; i += 1) {
			per	+=  PlayerPrefs.GetInt("stage" + i + "Per", 0);
			time	+=  PlayerPrefs.GetInt("stage" + i + "Time", 0);
			count	+=  PlayerPrefs.GetInt("stage" + i + "Count", 0);
		}
		allcount += per + time + count;
		(gameObject.GetComponent(typeof(TextMesh))as TextMesh).text = ""+allcount + "/30";
	}
	public virtual void Main () {
		loading();
	}
}
