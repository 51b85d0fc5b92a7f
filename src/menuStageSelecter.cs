/*
 * A stage tile in the stage menu. It places itself 40 units per slot, locks itself when saved
 * progress is too low, and starts loading its stage on a tap that did not drag the menu. Loading
 * sets menuScroller's static loading flag and selectedStage, which makes the other stage tiles
 * slide away to the left or right by slot. Meanwhile this tile glides to x 0 and the loading text
 * counts up dots before the scene loads.
 */
using System.Collections;
using UnityEngine;
[System.Serializable]
public class menuStageSelecter : MonoBehaviour
{
    public int stage;
    public int selfPos;
    public string posVar;
    public GameObject parent;
    public GameObject locked;
    public GameObject unLocked;
    private RaycastHit hit;
    private bool selected;
    private Vector3 lastTouch;
    private float parPos;
    private GameObject loadingText;
    private float velocity;
    private bool activeee;
    public menuStageSelecter()
    {
        activeee = true;
    }
    public virtual IEnumerator Start()
    {
        yield return null;
        // Stages 1 to 3 skip this check and stay selectable. Stage 5 needs progress 8.
        if(stage > 3)
            if(PlayerPrefs.GetInt("progress") < (stage - 1) * 2)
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
        loadingText = GameObject.Find("loading");
        ((TextMesh)(loadingText.GetComponent(typeof(TextMesh)))).text = string.Empty;
    }
    public virtual void OnEnable()
    {
        int x;
        Vector3 y;
        x = selfPos * 40 - 40;
        y = transform.localPosition;
        y.x = x;
        transform.localPosition = y;
    }
    public virtual void Update()
    {
        Vector3 x = Input.mousePosition;
        if(menuScroller.loading)
        {
            float y;
            Vector3 z;
            float @as;
            Vector3 by;
            // Tiles after the chosen slot head for world x 100 and earlier ones for -100. The
            // chosen tile matches neither test and is moved by the coroutine instead.
            if(menuScroller.selectedStage < selfPos)
            {
                y = Mathf.SmoothDamp(transform.position.x, (float)100, ref velocity, 0.2f);
                z = transform.position;
                z.x = y;
                transform.position = z;
            }
            if(menuScroller.selectedStage > selfPos)
            {
                @as = Mathf.SmoothDamp(transform.position.x, (float)-100, ref velocity, 0.2f);
                by = transform.position;
                by.x = @as;
                transform.position = by;
            }
        }
        if(Input.GetMouseButtonDown(0) && gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity))
        {
            selected = true;
            // The menu position at press is rounded and kept; a release more than 5 units away
            // from it counts as a drag.
            parPos = Mathf.Round(parent.transform.position.x);
        }
        if(Input.GetMouseButtonUp(0))
            if(!(Mathf.Abs(parPos - parent.transform.position.x) >= 5) && activeee && selected && !menuScroller.loading && gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity))
            {
                StartCoroutine_Auto(loading());
                selected = false;
            }
        // A release ends the press, so a later press elsewhere cannot open this stage.
        if(Input.GetMouseButtonUp(0))
            selected = false;
        lastTouch = x;
    }
    public virtual IEnumerator loading()
    {
        menuScroller.loading = true;
        menuScroller.selectedStage = selfPos;
        // Saved so menuScroller can reopen the menu at this scroll position.
        PlayerPrefs.SetFloat(posVar, parPos);
        // SmoothDamp approaches 0 without quite reaching it, so the loop stops once the tile is
        // within 0.5.
        while(Mathf.Abs(transform.position.x) > 0.5f){
            float x;
            Vector3 y;
            x = Mathf.SmoothDamp(transform.position.x, 0, ref velocity, 0.2f);
            y = transform.position;
            y.x = x;
            transform.position = y;
            yield return null;
        }
        yield return null;
        ((TextMesh)(loadingText.GetComponent(typeof(TextMesh)))).text = "加载";
        // The four text steps take 1.8 seconds in all before the load.
        yield return new WaitForSeconds(0.2f);
        ((TextMesh)(loadingText.GetComponent(typeof(TextMesh)))).text = "加载.";
        yield return new WaitForSeconds(0.5f);
        ((TextMesh)(loadingText.GetComponent(typeof(TextMesh)))).text = "加载. .";
        yield return new WaitForSeconds(0.9f);
        ((TextMesh)(loadingText.GetComponent(typeof(TextMesh)))).text = "加载. . .";
        yield return new WaitForSeconds(0.2f);
        // stage is used as a build index here, not as a scene name.
        Application.LoadLevel(stage);
    }
    public virtual void Main()
    {
    }
}
