using UnityEngine;

/// <summary>
/// A scene object that shows the equipped item's model, taken from the pool under Prefix/UID.
/// </summary>
public abstract class TackleModelController<T> : Singleton<T> where T : MonoBehaviour
{
	protected GameObject modelGo;

	/// <summary>
	/// Puts the model of the item type uid on this object, returning the previous one to the pool.
	/// </summary>
	protected void Load(string prefix, string uid)
	{
		if (modelGo != null) {
			if (modelGo.name == uid) {
				return;
			}
			GameObjectPool.Instance.Push(prefix + "/" + modelGo.name, modelGo);
		}
		modelGo = GameObjectPool.Instance.Pop(prefix + "/" + uid);
		modelGo.name = uid;
		modelGo.transform.parent = transform;
		modelGo.transform.localPosition = Vector3.zero;
		modelGo.Show();
	}
}
