/*
 * Abstract Unity behaviour that keeps the most recently awakened instance in a static field. On
 * the first Awake it starts the shared DMixr, registers itself and calls OnCreate. Its static
 * helpers fetch UI holders by type through DMixr or by current and previous uri through
 * UIDispatcher.
 */
using UnityEngine;

namespace DalteRex
{
	public abstract class DMApp : MonoBehaviour 
	{
		
		private static DMApp instance;
		
		protected DMApp ()
		{
		}
		
		public static DMApp Instance {
			get{
				return instance;
			}
			
		}
		
		public virtual void OnCreate ()
		{
		}
	
		private void Awake ()
		{
				// Every Awake overwrites the static instance, but only the first one, while DMixr
				// is not yet running, registers itself and gets OnCreate.
				instance = this;
				if (!DMixr.Instance.Running) {
						DMixr.Instance.Run ();
						DMixr.Instance.RegisterApp (this);
						OnCreate ();
				}
		}
	
		public static T GetUIHolder<T> () where T : BaseUIHolder
		{
				return DMixr.Instance.GetUIHolder<T> ();
		}
		
		public static BaseUIHolder GetCurrentUIHolder ()
		{
			return UIDispatcher.Instance.GetUIHolder (UIDispatcher.Instance.CurrentUri);
		}
		
		public static BaseUIHolder GetPrevUIHolder ()
		{
			return UIDispatcher.Instance.GetUIHolder (UIDispatcher.Instance.PrevUri);
		}
		

	}
}
