// Stand-in for NGUI's widgets and panels (UIRect, UIWidget, UISprite, UITexture, UILabel, UIPanel): state only, nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    Color mColor = Color.white;

    public Color color { get { return mColor; } set { mColor = value; } }

    public int depth { get; set; }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = Mathf.Clamp01(value); }
    }
}

public class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Filled }

    // The prefabs' sprites are blank placeholders: one whose fill the code sets is a filled one, as its asset's would be.
    public Type type = Type.Simple;

    float mFillAmount = 1f;

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); type = Type.Filled; }
    }
}

public class UISpriteData
{
    public int width;
    public int height;
    public int paddingLeft;
    public int paddingRight;
    public int paddingTop;
    public int paddingBottom;
}

public class UISprite : UIBasicSprite
{
    public string spriteName { get; set; }

    // Sprite sizes live in the atlas asset, which is a blank placeholder here.
    public UISpriteData GetAtlasSprite()
    {
        return new UISpriteData();
    }
}

public class UITexture : UIBasicSprite
{
}

public class UILabel : UIWidget
{
    public string text { get; set; } = "";
}

public class UIPanel : UIRect
{
    public delegate void OnClippingMoved(UIPanel panel);

    public OnClippingMoved onClipMove;

    float mAlpha = 1f;
    Vector2 mClipOffset;
    Vector4 mClipRange;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public int depth { get; set; }

    // The clip window as a whole, as TopOnStart places it: setting it drops the offset that scrolling left.
    public Vector4 clipRange
    {
        get { return mClipRange; }
        set { mClipRange = value; clipOffset = Vector2.zero; }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set
        {
            if (mClipOffset.x == value.x && mClipOffset.y == value.y) return;
            mClipOffset = value;
            if (onClipMove != null) onClipMove(this);
        }
    }
}
