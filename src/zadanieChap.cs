/*
 * Shows how many more stars the saved progress needs to reach the next multiple of 20 and unlock
 * the next chapter, or the more-levels message past 120.
 */
using System;
using UnityEngine;

[Serializable]
public class zadanieChap : MonoBehaviour
{
    public virtual void Start()
    {
        int pp = PlayerPrefs.GetInt("progress");
        // Integer division happens before CeilToInt: pp 35 gives 40 (need 5), and pp 40 gives 60
        // (need 20).
        int taskCount = Mathf.CeilToInt(pp / 20) * 20 + 20;
        if (pp > 120)
        {
            GameObject.Find("selectMenuStar").active = false;
            ((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = "更" + "多关卡，敬请期待";
        }
        else
        {
            ((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = "收集" + (taskCount - pp) + "颗" + "\n可以开启下一章节";
        }
    }

    public virtual void Main()
    {
    }
}
