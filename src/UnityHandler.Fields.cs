using System.Collections.Generic;

/// <summary>
/// The other half of UnityHandler: the platform's purchase callbacks arrive on this object.
/// </summary>
public partial class UnityHandler
{
	static UnityHandler instance;

	Dictionary<SKU_ID, int> SkuID_To_Bucks;

	Dictionary<SKU_ID, int> SkuID_To_Coins;
}
