/*
 * Scrolls a menu row along x with mouse drags and flings, springs it back when it goes past either
 * end, and settles it on the nearest 40-unit slot once it slows. Its static flags are shared with
 * the selector tiles: loading blocks new drags and flings, and selectedStage tells the stage tiles
 * which one was chosen. The start position comes from the PlayerPrefs key in posVar, which the
 * selectors write before loading a scene.
 */
using UnityEngine;
[System.Serializable]
public class menuScroller : MonoBehaviour
{
    public Transform stageSet;
    public string posVar;
    public int menuLength;
    private RaycastHit hit;
    [System.NonSerialized]
    public static bool push;
    private float lastTouch;
    private float velocity;
    private bool predel;
    [System.NonSerialized]
    public static int selectedStage;
    [System.NonSerialized]
    public static bool loading;
    public menuScroller()
    {
        // Left end of the row: with -360, the row springs back once x goes below -370.
        menuLength = -360;
    }
    public virtual void Start()
    {
        float x;
        Vector3 y;
        selectedStage = 0;
        loading = false;
        push = false;
        x = PlayerPrefs.GetFloat(posVar);
        y = stageSet.position;
        y.x = x;
        stageSet.position = y;
    }
    public virtual void Update()
    {
        Vector3 x = Input.mousePosition;
        Vector3 y;
        y = Camera.main.ScreenToWorldPoint(x);
        int z;
        Vector3 @as;
        float by;
        Vector3 db;
        int dc;
        Vector3 dd;
        int de;
        Vector3 df;
        float dg;
        Vector3 dh;
        int di;
        Vector3 dj;
        float dk;
        Vector3 dl;
        float dm;
        Vector3 dn;
        float @do;
        Vector3 dp;
        if(Input.GetMouseButtonDown(0) && !loading)
        {
            push = true;
            lastTouch = y.x;
            z = 0;
            @as = stageSet.rigidbody.velocity;
            @as.x = z;
            stageSet.rigidbody.velocity = @as;
        }
        if(Input.GetMouseButtonUp(0))
        {
            push = false;
            if(!loading)
                if(!((y.x - lastTouch) * 15 > 150))
                {
                    by = (y.x - lastTouch) * 15;
                    db = stageSet.rigidbody.velocity;
                    db.x = by;
                    stageSet.rigidbody.velocity = db;
                }
                else
                {
                    dc = 150;
                    dd = stageSet.rigidbody.velocity;
                    dd.x = dc;
                    stageSet.rigidbody.velocity = dd;
                }
        }
        // predel marks the row as out of bounds, which keeps the slot snap below off while the row
        // springs back.
        if(!(stageSet.position.x <= 10) && !push)
        {
            predel = true;
            de = 0;
            df = stageSet.rigidbody.velocity;
            df.x = de;
            stageSet.rigidbody.velocity = df;
            // The same velocity field serves all three SmoothDamp calls.
            dg = Mathf.SmoothDamp(stageSet.position.x, (float)0, ref velocity, 0.2f);
            dh = stageSet.position;
            dh.x = dg;
            stageSet.position = dh;
        }
        else
            if(!(stageSet.position.x >= menuLength - 10) && !push)
            {
                predel = true;
                di = 0;
                dj = stageSet.rigidbody.velocity;
                dj.x = di;
                stageSet.rigidbody.velocity = dj;
                dk = Mathf.SmoothDamp(stageSet.position.x, (float)menuLength, ref velocity, 0.2f);
                dl = stageSet.position;
                dl.x = dk;
                stageSet.position = dl;
            }
            else
                predel = false;
        if(!push && !predel)
            if(!(Mathf.Abs(stageSet.rigidbody.velocity.x) >= 15))
            {
                // For x of -57 the target is round(-1.425) times 40, which is -40.
                dm = Mathf.SmoothDamp(stageSet.position.x, Mathf.Round(stageSet.position.x / 40) * 40, ref velocity, 0.2f);
                dn = stageSet.position;
                dn.x = dm;
                stageSet.position = dn;
            }
        if(push)
        {
            // Rounding both positions moves the row in whole units: a pointer going from 3.4 to
            // 4.6 moves it by 2.
            @do = stageSet.position.x + (Mathf.Round(y.x) - Mathf.Round(lastTouch));
            dp = stageSet.position;
            dp.x = @do;
            stageSet.position = dp;
        }
        lastTouch = y.x;
    }
    public virtual void Main()
    {
    }
}
