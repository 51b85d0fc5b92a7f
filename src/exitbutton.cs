using UnityEngine;
[System.Serializable]
public class exitbutton : MonoBehaviour
{
    public RaycastHit hit;
    public string scene;
    public bool isItScene;
    private float scalex;
    private float scaley;
    [System.NonSerialized]
    public static GameObject clickSource;
    /// <summary>
    /// Keep the starting scale so a release can undo the press shrink.
    /// </summary>
    public virtual void Start()
    {
        scalex = gameObject.transform.localScale.x;
        scaley = gameObject.transform.localScale.y;
        clickSource = GameObject.Find("clickSource");
    }
    public virtual void Update()
    {
        float x;
        Vector3 y;
        float z;
        Vector3 @as;
        // Restore the scale on any release, even one off the button, so the shrink never builds up
        // across presses.
        if(Input.GetMouseButtonUp(0))
        {
            x = scalex;
            y = gameObject.transform.localScale;
            float de;
            y.x = (de = x);
            Vector3 df;
            gameObject.transform.localScale = (df = y);
            z = scaley;
            @as = gameObject.transform.localScale;
            float dg;
            @as.y = (dg = z);
            Vector3 dh;
            gameObject.transform.localScale = (dh = @as);
            // A release over the collider quits only when isItScene is set. The press does not
            // have to start on the button.
            if(gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity) && isItScene)
                Application.Quit();
        }
        if(!Input.GetMouseButtonDown(0))
            return;
        if(gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity))
        {
            float by;
            Vector3 db;
            float dc;
            Vector3 dd;
            by = gameObject.transform.localScale.x / 110 * 100;
            db = gameObject.transform.localScale;
            float dj;
            db.x = (dj = by);
            Vector3 dk;
            gameObject.transform.localScale = (dk = db);
            dc = gameObject.transform.localScale.y / 110 * 100;
            dd = gameObject.transform.localScale;
            float dm;
            dd.y = (dm = dc);
            Vector3 dn;
            gameObject.transform.localScale = (dn = dd);
            // The click plays only when the saved "sound" setting is 1.
            if(PlayerPrefs.GetInt("sound") == 1)
                clickSource.audio.Play();
        }
    }
    public virtual void Main()
    {
    }
}
