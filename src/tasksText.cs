using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class tasksText : MonoBehaviour
{
    /// <summary>
    /// Waits one frame before reading pauseMenu.stage, so the text shows the value that value holds
    /// after the first frame.
    /// </summary>
    public virtual IEnumerator Main()
    {
        yield return null;
        ((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition("章节 ", (object) pauseMenu.stage);
    }
}
