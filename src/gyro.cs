using UnityEngine;
[System.Serializable]
public class gyro : MonoBehaviour
{
    public Transform massCenter;
    public Transform arrow;
    public bool pseudoGrav;
    private int pX;
    private int pY;
    private float gravityG;
    /// <summary>
    /// By default gravity follows the arrow keys; gravityG scales the tilt reading in tilt mode.
    /// </summary>
    public gyro()
    {
        pseudoGrav = true;
        gravityG = 65;
    }
    public virtual void FixedUpdate()
    {
        Vector3 x;
        Vector3 y;
        float z;
        Vector3 @as;
        float by;
        Vector3 db;
        float dc;
        Vector3 dd;
        float de;
        Vector3 df;
        float dg;
        Vector3 dh;
        float di;
        Vector3 dj;
        float dk;
        Vector3 dl;
        float dm;
        Vector3 dn;
        int @do;
        Vector3 dp;
        float dr;
        Vector3 ds;
        float du;
        Vector3 dv;
        float dx;
        Vector3 dy;
        float ea;
        Vector3 eb;
        float ed;
        Vector3 ee;
        float eg;
        Vector3 eh;
        // Without massCenter, nothing moves and this logs on every physics step.
        if(!massCenter)
            Debug.Log("prefab -gyro- was broken!");
        else
        {
            // In tilt mode gravity x and y follow the accelerometer, e.g. a 0.5 tilt on x gives
            // 32.5. Gravity z is left as it is.
            if(!pseudoGrav)
            {
                z = Input.acceleration.x * gravityG;
                @as = Physics.gravity;
                @as.x = (dr = z);
                Physics.gravity = (ds = @as);
                by = Input.acceleration.y * gravityG;
                db = Physics.gravity;
                db.y = (du = by);
                Physics.gravity = (dv = db);
            }
            else
            {
                // Each key press moves gravity by 50 on one axis. Left lowers x and right raises
                // it. pX and pY count the moves (left counts up in pX), so each axis stops two
                // presses from where it started.
                if(Input.GetKeyDown("up") && pY < 100)
                {
                    dc = Physics.gravity.y + 50;
                    dd = Physics.gravity;
                    dd.y = (dx = dc);
                    Physics.gravity = (dy = dd);
                    pY += 50;
                }
                if(Input.GetKeyDown("down") && pY > -100)
                {
                    de = Physics.gravity.y - 50;
                    df = Physics.gravity;
                    df.y = (ea = de);
                    Physics.gravity = (eb = df);
                    pY -= 50;
                }
                if(Input.GetKeyDown("left") && pX < 100)
                {
                    dg = Physics.gravity.x - 50;
                    dh = Physics.gravity;
                    dh.x = (ed = dg);
                    Physics.gravity = (ee = dh);
                    pX += 50;
                }
                if(Input.GetKeyDown("right") && pX > -100)
                {
                    di = Physics.gravity.x + 50;
                    dj = Physics.gravity;
                    dj.x = (eg = di);
                    Physics.gravity = (eh = dj);
                    pX -= 50;
                }
            }
            // The mass center sits at 10 times gravity, e.g. gravity x of -50 puts it at local x
            // -500.
            dk = Physics.gravity.x * 10;
            dl = massCenter.localPosition;
            float ei;
            dl.x = (ei = dk);
            Vector3 ej;
            massCenter.localPosition = (ej = dl);
            dm = Physics.gravity.y * 10;
            dn = massCenter.localPosition;
            float ek;
            dn.y = (ek = dm);
            Vector3 el;
            massCenter.localPosition = (el = dn);
            // When the gyro's gravity y reads exactly 0, y is pinned to -1, overriding the value
            // just written.
            if(Input.gyro.gravity.y == 0)
            {
                @do = -1;
                dp = massCenter.localPosition;
                float em;
                dp.y = (em = @do);
                Vector3 en;
                massCenter.localPosition = (en = dp);
            }
            // The arrow faces the mass center, with massCenter's forward as its up, so it turns
            // within that plane.
            x = massCenter.TransformDirection(Vector3.forward);
            y = massCenter.position - arrow.position;
            arrow.rotation = Quaternion.LookRotation(y, x);
        }
    }
    public virtual void Main()
    {
    }
}
