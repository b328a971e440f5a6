// Stand-in for NGUI's scrolling lists (UIScrollView, SpringPanel, UIGrid, UIWrapContent).
using System.Collections.Generic;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    Vector3 mStart;

    void Awake()
    {
        mStart = transform.localPosition;
    }

    // Moves the content and shifts the panel's clip window back, so the panel sees its clipping move.
    public void MoveRelative(Vector3 relative)
    {
        Move(transform, relative);
    }

    internal static void Move(Transform t, Vector3 relative)
    {
        t.localPosition = t.localPosition + relative;
        UIPanel panel = t.GetComponent<UIPanel>();
        panel.clipOffset = new Vector2(panel.clipOffset.x - relative.x, panel.clipOffset.y - relative.y);
    }

    public void ResetPosition()
    {
        MoveRelative(mStart - transform.localPosition);
    }

    // A finger's drag moves the content with it, along the rows' direction when a wrap lays them out.
    void OnDrag(Vector2 delta)
    {
        UIWrapContent[] wraps = GetComponentsInChildren<UIWrapContent>();
        if (wraps.Length > 0) delta = wraps[0].vertical ? new Vector2(0, delta.y) : new Vector2(delta.x, 0);
        MoveRelative(new Vector3(delta.x, delta.y, 0));
    }
}

public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;

    // Eases the panel toward the target on unscaled time, moving its clip window like UIScrollView.MoveRelative.
    void Update()
    {
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, 1f - (float)System.Math.Exp(-strength * Time.unscaledDeltaTime));
        Vector3 left = target - after;
        if (left.x * left.x + left.y * left.y + left.z * left.z < 0.0001f)
        {
            after = target;
            enabled = false;
        }
        UIScrollView.Move(transform, after - before);
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
}

// The maker's wrap content: a ring of children, one cell apart, each showing the item of its cell
// (realIndex = position / cell). Callers count horizontal cells rightward from 0 and vertical rows
// downward (negative indexes), so a negative minIndex means a vertical list. Children whose cell is
// outside minIndex..maxIndex are hidden.
public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int cellWidth = 100;
    public int cellHeight = 100;
    public int minIndex;
    public int maxIndex;
    public OnInitializeItem onInitializeItem;

    UIPanel mPanel;

    internal bool vertical { get { return minIndex < 0; } }
    float cell { get { return vertical ? cellHeight : cellWidth; } }

    // Children still piled on one cell (as blank placeholders are) are laid out from cell 0.
    void Start()
    {
        if (transform.parent != null) mPanel = transform.parent.GetComponent<UIPanel>();
        if (mPanel != null) mPanel.onClipMove += OnMove;
        List<Transform> children = GetChildren();
        Refresh(children.Count > 1 && children.TrueForAll(t => CellOf(t) == CellOf(children[0])));
    }

    void OnDestroy()
    {
        if (mPanel != null) mPanel.onClipMove -= OnMove;
    }

    public List<Transform> GetChildren()
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++) list.Add(transform.GetChild(i));
        return list;
    }

    // Shows every child's item again; resetPosition lays the children out from cell 0, sortByName first orders them by name.
    public void Refresh(bool resetPosition = false, bool sortByName = false)
    {
        List<Transform> children = GetChildren();
        if (sortByName) children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        for (int i = 0; i < children.Count; i++)
        {
            if (resetPosition) SetCell(children[i], vertical ? -i : i);
            UpdateItem(children[i], i);
        }
    }

    // Moves children that left the panel's clip window by more than half the ring to its other end.
    void OnMove(UIPanel panel)
    {
        List<Transform> children = GetChildren();
        float ring = cell * children.Count;
        Vector3 own = transform.localPosition;
        float center = vertical ? panel.clipRange.y + panel.clipOffset.y - own.y : panel.clipRange.x + panel.clipOffset.x - own.x;
        for (int i = 0; i < children.Count; i++)
        {
            int real = CellOf(children[i]);
            int moved = real;
            float d = moved * cell - center;
            while (d < -ring / 2 || d > ring / 2)
            {
                int next = moved + (d < 0 ? children.Count : -children.Count);
                if (next < minIndex || next > maxIndex) break;
                moved = next;
                d = moved * cell - center;
            }
            if (moved == real) continue;
            SetCell(children[i], moved);
            UpdateItem(children[i], i);
        }
    }

    int CellOf(Transform t)
    {
        float p = vertical ? t.localPosition.y : t.localPosition.x;
        return Mathf.RoundToInt(p / cell);
    }

    void SetCell(Transform t, int index)
    {
        Vector3 p = t.localPosition;
        t.localPosition = vertical ? new Vector3(p.x, index * cell, p.z) : new Vector3(index * cell, p.y, p.z);
    }

    void UpdateItem(Transform t, int wrapIndex)
    {
        int real = CellOf(t);
        bool shown = minIndex <= real && real <= maxIndex;
        t.gameObject.active = shown;
        if (shown && onInitializeItem != null) onInitializeItem(t.gameObject, wrapIndex, real);
    }
}
