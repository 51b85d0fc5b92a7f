/*
 * Runs a timed tutorial as a chain of steps in Update, each guarded by its own tipN flag so it
 * fires only once. The first step waits for bodyInstanser.count to rise above zero while tip 1 is
 * shown. Each later step fires once timedelay seconds (8 by default) have passed since savedtime,
 * and every step resets savedtime. The steps swap the visible tip and the text, turn
 * bodyInstanser.input off during the explanations and back on near the end, save the tutorial
 * flag, and finally load chapter1.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class tutorialScript : MonoBehaviour
{
    public GameObject tutorialTip1 = default(GameObject);

    public GameObject tutorialTip2 = default(GameObject);

    public GameObject tutorialTip3 = default(GameObject);

    public GameObject tutorialText = default(GameObject);

    public GameObject pauseButton = default(GameObject);

    public int timedelay = default(int);

    public int savedtime = default(int);

    public bool tip1 = default(bool);

    public bool tip2 = default(bool);

    public bool tip3 = default(bool);

    public bool tip4 = default(bool);

    public bool tip5 = default(bool);

    public GameObject tutorialBackgroung = default(GameObject);

    public tutorialScript()
    {
        this.timedelay = 8;
    }

    public virtual IEnumerator Start()
    {
        yield return null;
            // Input is on and the game unpaused one frame in, so the first step can be reached.
            bodyInstanser.input = true;
        pauseMenu.pause = false;
        pauseButton.SetActiveRecursively(true);
    }

    public virtual void Update()
    {
        if (bodyInstanser.count > 0 && tutorialTip1.active && !this.tip1)
        {
            this.tip1 = true;
            tutorialTip1.SetActiveRecursively(false);
            ((TextMesh) tutorialText.GetComponent(typeof(TextMesh))).text = "手指轻触屏幕直到形状的面积不再增加时松开";
            // savedtime is cut to whole seconds, so a wait can end up to a second early: a save at
            // 12.7 s becomes 12, and the next step fires just after 20 s.
            this.savedtime = (int) Time.time;
            bodyInstanser.input = false;
        }
        // This fires on the first frame after Time.time passes savedtime + timedelay, and only
        // once tip 1 has been hidden by the first step.
        if (((tutorialTip1.active == false) && (tutorialTip2.active == false)) && (Time.time <= this.savedtime + this.timedelay) == false && !this.tip2)
        {
            this.tip2 = true;
            ((TextMesh) tutorialText.GetComponent(typeof(TextMesh))).text = "旋转屏幕可以改变重力";
            tutorialTip2.SetActiveRecursively(true);
            this.savedtime = (int) Time.time;
        }
        if ((tutorialTip1.active == false) && (tutorialTip3.active == false) && Time.time <= this.savedtime + this.timedelay == false && this.tip3 == false)
        {
            this.tip3 = true;
            tutorialTip2.SetActiveRecursively(false);
            ((TextMesh) tutorialText.GetComponent(typeof(TextMesh))).text = "游戏目标是完成对特定比例屏幕面积的填充";
            tutorialTip3.SetActiveRecursively(true);
            this.savedtime = (int) Time.time;
        }
        // Input comes back here and the completion flag is saved, one more delay before the scene
        // change.
        if ((tutorialTip1.active == false) && (Time.time <= this.savedtime + this.timedelay == false) && this.tip4 == false)
        {
            this.tip4 = true;
            bodyInstanser.input = true;
            tutorialTip3.SetActiveRecursively(false);
            ((TextMesh) tutorialText.GetComponent(typeof(TextMesh))).text = "祝您玩的开心！";
            PlayerPrefs.SetInt("tutorialComplite", (int) 1);
            this.savedtime = (int) Time.time;
        }
        if ((tutorialTip1.active == false) && (Time.time <= this.savedtime + this.timedelay == false) && this.tip5 == false)
        {
            this.tip5 = true;
            Application.LoadLevel("chapter1");
        }
    }

    public virtual void Main()
    {
    }
}
