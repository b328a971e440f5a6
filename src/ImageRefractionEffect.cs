using UnityEngine;

/// <summary>
/// Refracts the camera image as through water on the lens; Factor 0 is clear, 1 full strength.
/// </summary>
[AddComponentMenu("Image Effects/Refraction")]
public class ImageRefractionEffect : ImageEffectBase
{
	public float Factor;

	void OnRenderImage (RenderTexture source, RenderTexture destination)
	{
		material.SetFloat ("_Factor", Factor);
		Graphics.Blit (source, destination, material);
	}
}
