/*
 * Twelve line node positions that LineAnimationManager rewrites in each late update.
 */
using UnityEngine;

public partial class LineNodesData
{
    public Vector3[] Nodes = new Vector3[12];
}
