/*
 * Picks a star material for this object's renderer from three saved per-stage flags, read once at
 * startup. The materials come from static fields that starsMateralServer fills in its own Start,
 * and the one-frame wait gives that Start time to run before they are read.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class starsMateralClient : MonoBehaviour
{
    public int stage = default(int);

    private bool first = default(bool);

    private bool second = default(bool);

    private bool third = default(bool);

    public virtual IEnumerator Start()
    {
        yield return null;
        first = false;
        second = false;
        third = false;
        // Keys are built from the stage number, so stage 3 reads stage3Per, stage3Time and
        // stage3Count.
        if (PlayerPrefs.GetInt("stage" + this.stage + "Per") == 1) first = true;
        if (PlayerPrefs.GetInt("stage" + this.stage + "Time") == 1) second = true;
        if (PlayerPrefs.GetInt("stage" + this.stage + "Count") == 1) third = true;
        // Only five of the eight flag combinations set a material: when first is unset but second
        // or third is set, the material stays as it was.
        if ((first) && (second == false) && (third == false)) renderer.material = starsMateralServer.astar1;
        if ((first) && (second) && (third == false)) renderer.material = starsMateralServer.astar2;
        if ((first) && (second) && (third)) renderer.material = starsMateralServer.astar3;
        if ((first) && (second == false) && (third)) renderer.material = starsMateralServer.astar4;
        if ((first == false) && (second == false) && (third == false)) renderer.material = starsMateralServer.astar5;
    }

    public virtual void Main()
    {
    }
}
