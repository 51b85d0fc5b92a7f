/*
 * Shows how many more stars the saved progress needs to unlock the next task. Above 120, it
 * instead hides selectMenuStar and shows a more-levels-coming message.
 */
using System;
using UnityEngine;

[Serializable]
public class zadanie : MonoBehaviour
{
    public virtual void Start()
    {
        int pp = PlayerPrefs.GetInt("progress");
        if (pp == 0)
        {
            ((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = "收集" + 4 + "颗\n可以开启下一任务";
        }
        else if (pp == 1)
        {
            ((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = "收集" + 3 + "颗\n可以开启下一任务";
        }
        else if (pp == 2)
        {
            ((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = "收集" + 2 + "颗\n可以开启下一任务";
        }
        else if (pp == 3)
        {
            ((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = "收集" + 1 + "颗\n可以开启下一任务";
        }
        else if (pp > 120)
        {
            GameObject.Find("selectMenuStar").active = false;
            ((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = "更" + "多关卡，敬请期待";
        }
        else
        {
            // Progress from 0 to 3 counts down to 4 directly; above that, the target is the next
            // even number above pp. pp / 2 is integer division, so the -0.01 leaves the ceiling
            // unchanged: pp 5 gives 2*2+2 = 6 (need 1), and pp 6 gives 8 (need 2).
            int taskCount = Mathf.CeilToInt(pp / 2 - 0.01f) * 2 + 2;
            ((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = "收集" + (taskCount - pp) + "颗" + "\n可以开启下一任务";
        }
    }

    public virtual void Main()
    {
    }
}
