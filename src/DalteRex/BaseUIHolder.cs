using UnityEngine;

namespace DalteRex
{
	using System.Collections.Generic.Doodle;

	/// <summary>
	/// One screen: UIDispatcher creates it at registration, hands it its panel and cameras and
	/// calls the hooks as the screen opens, is covered, comes back and closes.
	/// </summary>
	public abstract class BaseUIHolder
	{
		public GameObject gameObject;

		public string Uri;

		// (layer name, camera object), given out by UIDispatcher while the screen is on the stack
		public Tuple<string, GameObject> uiCamera;

		public Tuple<string, GameObject> cameraFor3d;

		public virtual void OnRegister ()
		{
		}

		public virtual void OnCreate ()
		{
		}

		public virtual void OnOpen (Intent intent)
		{
		}

		public virtual void OnPause ()
		{
		}

		public virtual void OnResume ()
		{
		}

		public virtual void OnClose ()
		{
		}

		public virtual void OnOpenTweenFinish ()
		{
		}

		public virtual void OnCloseTweenFinish ()
		{
		}

		/// <summary>
		/// Switches the screen's input on or off; it stays visible.
		/// </summary>
		public void Enable (bool enabled)
		{
			if (uiCamera != null && uiCamera.Item2) {
				uiCamera.Item2.GetComponent<UICamera> ().enabled = enabled;
			}
		}

		/// <summary>
		/// Replaces this screen with the one at uri.
		/// </summary>
		public void Go (string uri)
		{
			new Intent (uri).CloseCurrent ().Go ();
		}

		public void GoAsDialog (string uri)
		{
			new Intent (uri).OpenMask ().DialogTween ().Go ();
		}

		public void Back (int i = 1, bool reverse = false)
		{
			Intent.Back (i, reverse);
		}
	}
}
