using System.Linq;
using UnityEngine;
using ActiveStore;

/// <summary>
/// A catalogue entry that can be bought: its PropID, pack size (Num) and price (NumCurrency in
/// Currrecy). GradeColor is "r,g,b" (0-255); "0" means unset and shows white.
/// </summary>
public abstract class PropType<T> : BaseType<T>, IPropType where T : ASModel, IPropType
{
	public string _PropType { get; set; }
	public string ShopType { get; set; }
	public string PropID { get; set; }
	public int Num { get; set; }
	public string Currrecy { get; set; }
	public int NumCurrency { get; set; }
	public string GradeColor { get; set; }

	public string UiName {
		get { return Name; }
	}

	public Color GetGradeColor ()
	{
		string[] rgb = (GradeColor ?? "0").Split (',');
		if (rgb.Length != 3)
			return Color.white;
		return new Color (int.Parse (rgb [0].Trim ()) / 255f, int.Parse (rgb [1].Trim ()) / 255f, int.Parse (rgb [2].Trim ()) / 255f);
	}

	public virtual string GetDescription ()
	{
		return string.Empty;
	}

	public static T FindByPropID (string propID)
	{
		return Repository.Where (e => e.PropID == propID).FirstOrDefault ();
	}
}
