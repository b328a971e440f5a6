using System.Linq;
using UnityEngine;

/// <summary>
/// Shortcuts on GameObject the screens use: child lookups, showing and hiding, the NGUI widgets
/// and click handlers; and two string helpers.
/// </summary>
public static class GameObjectExtensions
{
	/// <summary>
	/// Depth-first search of every descendant, inactive ones too; null when none matches.
	/// </summary>
	public static GameObject FindChild(this GameObject go, string name)
	{
		GameObject found = findDescendant(go.transform, name);
		if (found == null)
		{
			// a placeholder holds what its asset would have held
			Transform t = go.transform.Find(name);
			found = t ? t.gameObject : null;
		}
		return found;
	}

	static GameObject findDescendant(Transform parent, string name)
	{
		foreach (Transform child in parent)
		{
			if (child.name == name)
			{
				return child.gameObject;
			}
			GameObject found = findDescendant(child, name);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	public static GameObject FindChildFirstLevel(this GameObject go, string name)
	{
		Transform t = go.transform.Find(name);
		return t ? t.gameObject : null;
	}

	public static GameObject[] GetAllFirstLevelChilds(this GameObject go)
	{
		return go.transform.Cast<Transform>().Select(e => e.gameObject).ToArray();
	}

	public static GameObject parent(this GameObject go)
	{
		return go.transform.parent ? go.transform.parent.gameObject : null;
	}

	public static void Show(this GameObject go)
	{
		if (go)
		{
			go.SetActive(true);
		}
	}

	public static void Hide(this GameObject go)
	{
		if (go)
		{
			go.SetActive(false);
		}
	}

	public static UIPanel UIPanel(this GameObject go)
	{
		return go.GetComponent<global::UIPanel>();
	}

	public static UISprite UISprite(this GameObject go)
	{
		return go.GetComponent<global::UISprite>();
	}

	public static UILabel UILabel(this GameObject go)
	{
		return go.GetComponent<global::UILabel>();
	}

	public static UIEventListener UIEventListener(this GameObject go)
	{
		return global::UIEventListener.Get(go);
	}

	/// <summary>
	/// Replaces the click handler, so handlers set on every refresh don't pile up.
	/// </summary>
	public static void OnClick(this GameObject go, UIEventListener.VoidDelegate onClick)
	{
		global::UIEventListener.Get(go).onClick = onClick;
	}

	public static void Set(this GameObject go, string key, object value)
	{
		ItemData.Set(go, key, value);
	}

	/// <summary>
	/// "main" gives "Main"; the rest is kept as it is.
	/// </summary>
	public static string toTitleCase(string s)
	{
		return string.IsNullOrEmpty(s) ? s : char.ToUpper(s[0]) + s.Substring(1);
	}

	public static string toLowerFirst(this string s)
	{
		return string.IsNullOrEmpty(s) ? s : char.ToLower(s[0]) + s.Substring(1);
	}
}
