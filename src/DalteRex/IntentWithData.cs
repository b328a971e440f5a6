using System.Collections.Generic;

namespace DalteRex
{
	public enum GoType
	{
		to
	}

	/// <summary>
	/// The older way to open a screen with data; LoadLevel opens it as a dialog.
	/// </summary>
	public class IntentWithData
	{
		private string uri;

		private Dictionary<string, object> intentData = new Dictionary<string, object> ();

		public IntentWithData (GoType type, string uri)
		{
			this.uri = uri;
		}

		public Dictionary<string, object> IntentData {
			get {
				return intentData;
			}
		}

		public IntentWithData Launch ()
		{
			return this;
		}

		public void LoadLevel ()
		{
			new Intent (uri).PutData (intentData).OpenMask ().DialogTween ().Go ();
		}
	}
}
