/*
 * Button that shrinks while pressed and quits the application when released over itself with
 * isItScene set. A press on it scales it to 100/110 of its size and plays the shared click sound
 * if the "sound" pref is 1. Any release restores the size saved in Start.
 */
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
    public virtual void Start()
    {
        // The original x and y scale are kept so that every release can undo the press shrink.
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
        if(Input.GetMouseButtonUp(0))
        {
            x = scalex;
            y = gameObject.transform.localScale;
            y.x = x;
            gameObject.transform.localScale = y;
            z = scaley;
            @as = gameObject.transform.localScale;
            @as.y = z;
            gameObject.transform.localScale = @as;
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
            db.x = by;
            gameObject.transform.localScale = db;
            dc = gameObject.transform.localScale.y / 110 * 100;
            dd = gameObject.transform.localScale;
            dd.y = dc;
            gameObject.transform.localScale = dd;
            if(PlayerPrefs.GetInt("sound") == 1)
                clickSource.audio.Play();
        }
    }
    public virtual void Main()
    {
    }
}
