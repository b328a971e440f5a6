// Stand-in for Unity's Standard Assets image effects (ImageEffectBase, ImageEffects): material state only, nothing is drawn.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
    public Shader shader;

    Material mMaterial;

    protected virtual void Start()
    {
        if (!SystemInfo.supportsImageEffects || !shader) enabled = false;
    }

    protected Material material
    {
        get
        {
            // Only the shader's name is copied; Standard Assets build the material from the
            // shader.
            if (mMaterial == null) mMaterial = new Material { name = shader.name };
            return mMaterial;
        }
    }
}

public static class ImageEffects
{
    public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
    {
        material.SetVector("_CenterRadius", new Vector4(center.x, center.y, radius.x, radius.y));
        material.SetFloat("_Angle", angle * Mathf.Deg2Rad);
        Graphics.Blit(source, destination, material);
    }
}
