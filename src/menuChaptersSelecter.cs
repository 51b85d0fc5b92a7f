/*
 * A chapter tile in the chapter menu. It places itself 40 units per chapter along x, locks itself
 * when saved progress is too low, and loads its chapter scene when tapped without dragging the
 * menu. A release more than 5 units from where the menu was at press counts as a drag and opens
 * nothing.
 */
using System.Collections;
using UnityEngine;
[System.Serializable]
public class menuChaptersSelecter : MonoBehaviour
{
    public int chapter;
    public string posVar;
    public GameObject locked;
    public GameObject unLocked;
    [System.NonSerialized]
    public static int selectedChapter;
    [System.NonSerialized]
    public static bool chapterSelected;
    private bool selected;
    private GameObject chapterSet;
    private RaycastHit hit;
    private float parPos;
    private float velocity;
    private GameObject loadingText;
    private bool activeee;
    public menuChaptersSelecter()
    {
        activeee = true;
    }
    public virtual void OnEnable()
    {
        int x;
        Vector3 y;
        // Chapter 1 sits at 0 and chapter 2 at 40, matching the 40-unit snap in menuScroller.
        x = chapter * 40 - 40;
        y = gameObject.transform.localPosition;
        y.x = x;
        gameObject.transform.localPosition = y;
    }
    public virtual IEnumerator Start()
    {
        loadingText = GameObject.Find("loading");
        chapterSet = GameObject.Find("chapters");
        selectedChapter = 0;
        selected = false;
        ((TextMesh)(loadingText.GetComponent(typeof(TextMesh)))).text = string.Empty;
        yield return null;
        // Chapter 3 needs progress 40; each chapter asks for 20 more than the one before.
        if(PlayerPrefs.GetInt("progress") < (chapter - 1) * 20)
        {
            locked.SetActiveRecursively(true);
            unLocked.SetActiveRecursively(false);
            activeee = false;
        }
        else
        {
            locked.SetActiveRecursively(false);
            unLocked.SetActiveRecursively(true);
            activeee = true;
        }
    }
    public virtual void Update()
    {
        if(Input.GetMouseButtonDown(0) && gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity))
        {
            selected = true;
            // The menu position at press is rounded and kept, then compared on release to tell a
            // tap from a drag.
            parPos = Mathf.Round(chapterSet.transform.position.x);
        }
        if(Input.GetMouseButtonUp(0))
            if(!(Mathf.Abs(parPos - chapterSet.transform.position.x) >= 5) && activeee && selected && gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity))
            {
                StartCoroutine_Auto(loading());
                selected = false;
            }
        // A release ends the press, so a later press elsewhere cannot open this chapter.
        if(Input.GetMouseButtonUp(0))
            selected = false;
    }
    public virtual IEnumerator loading()
    {
        ((TextMesh)(loadingText.GetComponent(typeof(TextMesh)))).text = "加载";
        // One frame passes so the loading text can show before the scene load. The saved position
        // lets a menuScroller using the same key put the menu back when it starts again.
        yield return null;
        PlayerPrefs.SetFloat(posVar, parPos);
        Application.LoadLevel("chapter" + chapter);
    }
    public virtual void Main()
    {
    }
    static menuChaptersSelecter()
    {
    }
}
