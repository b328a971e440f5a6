using UnityEngine;
 
//Required Components
[RequireComponent(typeof (Camera))] 
 
 
 
//Base Class
public class WeltarexImageEffectBase : MonoBehaviour
{
	// 一个材质，也是默认材质，用于给后处理产出新的材质
	public Material material;
	//Called when start
	protected void Start ()
	{
		// 若图片后处理不可用的话，就直接设置脚本不可用，节省开销
		if(!SystemInfo.supportsImageEffects)
		{
			// Turning the component off stops its per-frame callbacks on hardware without image
			// effect support, so subclasses need no check of their own.
			enabled = false;
			return;
		}
	}
}
