/*
 * Shows the arrow object and its children only while the saved tutorial flag is 0 and the saved
 * progress is below 3.
 */
using System;
using UnityEngine;

[Serializable]
public class tutorialArrow : MonoBehaviour
{
    public GameObject arrow = default(GameObject);

    public virtual void Start()
    {
        if ((PlayerPrefs.GetInt("tutorialComplite") == 0) && (PlayerPrefs.GetInt("progress") < 3))
        {
            arrow.SetActiveRecursively(true);
        }
    }

    public virtual void Main()
    {
    }
}
