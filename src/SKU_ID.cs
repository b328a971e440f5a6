using UnityEngine;

/// <summary>
/// No values are given, so inserting a member renumbers every later member.
/// </summary>
public enum SKU_ID  {
	coins1_99,
	coins4_99,
	coins9_99,
	coins19_99,
	coins49_99,
	coins99_99,
	cash1_99,
	cash4_99,
	cash9_99,
	cash19_99,
	cash49_99,
	cash99_99	
}
