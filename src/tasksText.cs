/*
 * Sets this object's TextMesh to a chapter label built from pauseMenu.stage, one frame after
 * starting.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class tasksText : MonoBehaviour
{
    public virtual IEnumerator Main()
    {
        yield return null;
        ((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = "章节 " + pauseMenu.stage;
    }
}
