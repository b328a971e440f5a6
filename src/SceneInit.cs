using UnityEngine;
using System;
using System.Reflection;
using DalteRex;

public class SceneInit : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//try to invorke the specific init method.
		string level = Application.loadedLevelName;
		string methodName = "On" + GameObjectExtensions.toTitleCase(level) + "SceneInit";
		DMApp app = DMixr.Instance.GetDMApp();
		Type t = app.GetType();
		// Only a public instance method fits. When none matches, the scene starts without a call.
		MethodInfo mi = t.GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance);
		if (mi != null){
			mi.Invoke(app, null);
		}
		
		
	}
	
}
