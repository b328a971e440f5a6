using UnityEngine;

/// <summary>
/// Runs in edit mode too, so the tint shows without entering Play.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Sepia Tone")]
public class SepiaToneEffect : ImageEffectBase
{
   // Called by camera to apply image effect
   void OnRenderImage (RenderTexture source, RenderTexture destination)
   {
      // Renders the source RenderTexture into the destination RenderTexture using material
      Graphics.Blit(source,destination, material);
   }
}
