/*
 * Publishes five inspector-assigned star materials through static fields, so other scripts such as
 * starsMateralClient can read them without a reference to this object. The statics stay null until
 * this Start runs, and any later instance's Start overwrites them.
 */
using System;
using UnityEngine;

[Serializable]
public class starsMateralServer : MonoBehaviour
{
    public Material star1 = default(Material);

    public Material star2 = default(Material);

    public Material star3 = default(Material);

    public Material star4 = default(Material);

    public Material star5 = default(Material);

    /// <summary>
    /// These static copies are shared by every instance and are set only in Start.
    /// </summary>
    [NonSerialized]
    public static Material astar1;

    [NonSerialized]
    public static Material astar2;

    [NonSerialized]
    public static Material astar3;

    [NonSerialized]
    public static Material astar4;

    [NonSerialized]
    public static Material astar5;

    public virtual void Start()
    {
        starsMateralServer.astar1 = star1;
        starsMateralServer.astar2 = star2;
        starsMateralServer.astar3 = star3;
        starsMateralServer.astar4 = star4;
        starsMateralServer.astar5 = star5;
    }

    public virtual void Main()
    {
    }
}
