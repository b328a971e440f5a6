using System.Collections.Generic;

namespace DalteRex
{
	/// <summary>
	/// A pair compared by value, so DistinctUntilChanged lets through only real changes.
	/// </summary>
	public class lc<T1, T2>
	{
		readonly T1 a;
		readonly T2 b;

		public lc (T1 a, T2 b)
		{
			this.a = a;
			this.b = b;
		}

		public override bool Equals (object obj)
		{
			var o = obj as lc<T1, T2>;
			return o != null && EqualityComparer<T1>.Default.Equals (a, o.a) && EqualityComparer<T2>.Default.Equals (b, o.b);
		}

		public override int GetHashCode ()
		{
			return EqualityComparer<T1>.Default.GetHashCode (a) * 31 + EqualityComparer<T2>.Default.GetHashCode (b);
		}
	}
}
