using System;

namespace DalteRex
{
	/// <summary>
	/// Marks a holder field that DataBinder fills from the child named Name (or the field's name).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class Binding : Attribute
	{
		public string Name { get; set; }
	}
}
