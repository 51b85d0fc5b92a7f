using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class verificationZone : MonoBehaviour
{
    public Transform obj = default(Transform);

    public Transform crest = default(Transform);

    [NonSerialized]
    public static Material instMat;

    private bool dest = default(bool);

    public virtual void OnTriggerEnter(Collider other)
    {
        this.dest = true;
    }

    /// <summary>
    /// Waits one frame so that OnTriggerEnter from the first physics step can set dest before the
    /// branch runs.
    /// </summary>
    public virtual IEnumerator Main()
    {
        yield return null;
        // An overlap removes the zone, shows crest in front at z = -11 and lowers the body count.
        // Otherwise obj is spawned as the new body.
        if (this.dest)
        {
            Transform warning = (Transform) Instantiate(crest, new Vector3(transform.position.x, transform.position.y, (float) -11), transform.rotation);
            bodyInstanser.count--;
            // The object is deactivated at once and destroyed at the end of the frame, so it stops
            // acting before it is removed. Destroy comes first, as deactivating stops this coroutine.
            Destroy(gameObject);
            gameObject.active = false;
            yield return null;
        }
        else
        {
            bodyInstanser.freshBody = (Transform) Instantiate(this.obj, transform.localPosition, transform.localRotation);
            bodyInstanser.changeIcon = true;
            Destroy(gameObject);
            gameObject.active = false;
            yield return null;
        }
    }
}
