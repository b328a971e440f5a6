using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Instances of Resources prefabs kept for reuse, keyed by the prefab's path.
/// </summary>
public class GameObjectPool
{
	private static GameObjectPool instance;

	public static GameObjectPool Instance {
		get {
			return instance ?? (instance = new GameObjectPool());
		}
	}

	private Dictionary<string, List<GameObject>> frees = new Dictionary<string, List<GameObject>>();

	private Dictionary<string, GameObject> peeks = new Dictionary<string, GameObject>();

	/// <summary>
	/// Borrows a free instance, or makes one named after the prefab; it comes back active.
	/// </summary>
	public GameObject Pop(string path)
	{
		List<GameObject> free = freeOf(path);
		// objects a scene unload destroyed are dropped
		free.RemoveAll(e => !e);
		GameObject go;
		if (free.Count > 0)
		{
			go = free[free.Count - 1];
			free.RemoveAt(free.Count - 1);
		}
		else
		{
			go = create(path);
		}
		go.Show();
		return go;
	}

	/// <summary>
	/// Gives an instance back; null, destroyed or already returned ones are ignored.
	/// </summary>
	public void Push(string path, GameObject go)
	{
		List<GameObject> free = freeOf(path);
		if (!go || free.Contains(go))
		{
			return;
		}
		go.Hide();
		free.Add(go);
	}

	public void Push(string path, List<GameObject> gos)
	{
		gos.ForEach(e => Push(path, e));
	}

	/// <summary>
	/// The one shared instance of the path, shown where it already is.
	/// </summary>
	public GameObject Peek(string path)
	{
		GameObject go;
		if (!peeks.TryGetValue(path, out go) || !go)
		{
			go = create(path);
			peeks[path] = go;
		}
		go.Show();
		return go;
	}

	public static GameObject Peek3DGameObject(string folder, string name)
	{
		return Instance.Pop(folder + "/" + name);
	}

	private List<GameObject> freeOf(string path)
	{
		List<GameObject> free;
		if (!frees.TryGetValue(path, out free))
		{
			free = new List<GameObject>();
			frees.Add(path, free);
		}
		return free;
	}

	private static GameObject create(string path)
	{
		GameObject prefab = Resources.Load(path) as GameObject;
		GameObject go = Object.Instantiate(prefab) as GameObject;
		go.name = prefab.name;
		return go;
	}
}
