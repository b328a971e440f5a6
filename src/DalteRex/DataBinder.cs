/*
 * Uses reflection to fill a UI holder's fields that carry a Binding attribute with children found
 * by name. The binding name defaults to the field name when the attribute gives none. GameObject
 * fields receive the child itself, while other field types receive the child's component of that
 * field type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DalteRex
{
	public class DataBinder
	{
		public DataBinder ()
		{
		}
		
		public static void Bind(BaseUIHolder holder){
				List<FieldInfo> fields = getFields (holder.GetType ());
				foreach (FieldInfo fi in fields) {
						Binding binding = Attribute.GetCustomAttribute (fi, typeof(Binding)) as Binding;
						if (binding != null) {
								String bindStr = String.Empty;
								if (!String.IsNullOrEmpty (binding.Name)){
										bindStr = binding.Name;
								} else {
										bindStr = fi.Name;
								}
								// GameObject fields are set even when no child is found; other
								// fields are left unchanged when the child is missing.
								if (fi.FieldType.Equals (typeof(GameObject))){
									GameObject child = holder.gameObject.FindChild(bindStr);
									fi.SetValue(holder, child);
								}else{
										GameObject child = holder.gameObject.FindChild (bindStr);
										if (child) {
												fi.SetValue (holder, child.GetComponent (fi.FieldType));
										}
								}
						}
				}
		}
		
		static List<FieldInfo> getFields(Type type){
				List<FieldInfo> fis = new List<FieldInfo>();
				// GetFields on a type omits its base types' private fields, so the recursion
				// collects them; inherited non-private fields can appear twice, which only repeats
				// the same assignment.
				FieldInfo[] curFis = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
				fis.AddRange(curFis);
				if (type.BaseType != null){
					fis.AddRange (getFields (type.BaseType));
				}
				return fis;
			
		}
		
	}
}
