/*
 * Lazily created singleton holding the registered app, a running flag and a map from UI holder
 * types to their uri names. RegisterUI fills both this map and UIDispatcher, and GetUIHolder
 * resolves the type to its uri and asks UIDispatcher for the holder.
 */
using System;
using System.Collections.Generic;


namespace DalteRex
{
	public class DMixr
	{
		public DMixr ()
		{
		}
		
		private static DMixr instance = null;
		
		public static DMixr Instance {

			get {
				if (instance == null) {
					instance = new DMixr ();
				}
				return instance;
			}
		}
		
		bool running;
		
		private DMApp app;
		
		/// <summary>
		/// Keyed by holder type, so each type maps to exactly one uri name.
		/// </summary>
		private Dictionary<Type,String> UIType_To_Uri = new Dictionary<Type, String> ();
		
		public void RegisterApp<T> () where T : DMApp
		{
				this.app = Activator.CreateInstance<T> ();
		}
		
		public void RegisterApp(DMApp app){
			this.app = app;	
		}
		
		public void RegisterUI<T> (string name) where T : BaseUIHolder
		{

				// A repeated type keeps its first name and is not registered with UIDispatcher
				// again.
				if (UIType_To_Uri.ContainsKey (typeof(T))) {
						// UI already registered, it is later registered from another scene, just return
						return;
				}
				UIType_To_Uri.Add (typeof(T), name);
				UIDispatcher.Instance.Register<T> (name);
		}
		

		
		public void Run ()
		{
				running = true;
		}
		
		public T GetUIHolder<T> () where T : BaseUIHolder
		{
				// get the uri
				String uriName = UIType_To_Uri [typeof(T)];
				// The dictionary lookup throws if T was never passed to RegisterUI.
				return (T)Convert.ChangeType (UIDispatcher.Instance.GetUIHolder (uriName), typeof(T));
		}
		
		public bool Running {
			get {
				return running;
			}
		}
		
		public DMApp GetDMApp(){

			return app;
		}
			
	}
}
