using UnityEngine;

/// <summary>
/// Lays the line's nodes from the start point to the top end point, sagging unless straighted, with
/// the last node on the bottom end point.
/// </summary>
public class LineAnimationManager : StateMachineBehaviour<LineAnimationManager>, ILineManager
{
    // retrived by inspector
    public LineNodesData lineNodes;

    private GameObject sp;
    private GameObject ept;
    private GameObject epb;
    private bool straighted;
    private float sag = 0.5f;

    void Awake()
    {
        StateMachine.Initialize<LineAnimationManager, FState>(this);
    }

    public void Refresh(GameObject sp, GameObject ept, GameObject epb)
    {
        this.sp = sp;
        this.ept = ept;
        this.epb = epb;
    }

    public void SetStraighted(bool v = true)
    {
        straighted = v;
    }

    public void HideLine()
    {
        lineNodes.gameObject.Hide();
    }

    public void ShowLine()
    {
        lineNodes.gameObject.Show();
    }

    void LateUpdate()
    {
        if (sp == null)
        {
            return;
        }
        Vector3[] nodes = lineNodes.Nodes;
        Vector3 a = sp.transform.position;
        Vector3 b = ept.transform.position;
        for (int i = 0; i < nodes.Length - 1; i++)
        {
            float t = (float)i / (nodes.Length - 2);
            Vector3 p = Vector3.Lerp(a, b, t);
            if (!straighted)
            {
                p.y -= sag * 4 * t * (1 - t);
            }
            nodes[i] = p;
        }
        nodes[nodes.Length - 1] = epb.transform.position;
    }
}
