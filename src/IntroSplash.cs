/*
 * Shows the intro and then loads the "menu" scene, either after the object's animation clip has
 * played through or as soon as the mouse is clicked. Both paths set the "sound" pref to 1 first.
 */
using System.Collections;
using UnityEngine;
[System.Serializable]
public class IntroSplash : MonoBehaviour
{
    private int skip;
    public virtual IEnumerator intro()
    {
        PlayerPrefs.SetInt("sound", 1);
        yield return new WaitForSeconds(gameObject.animation.clip.length);
        yield return null;
        Application.LoadLevel("menu");
    }
    public virtual void Update()
    {
        if(Input.GetMouseButtonDown(0))
            skip++;
        if(skip >= 1)
        {
            PlayerPrefs.SetInt("sound", 1);
            Application.LoadLevel("menu");
            Object.Destroy(this);
        }
    }
    public virtual void Main()
    {
        StartCoroutine_Auto(intro());
    }
}
