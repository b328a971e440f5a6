/*
 * ItemData attaches a string-keyed object dictionary to a GameObject so list rows can carry their
 * model; TackleDetailItemViewModel caches references to a tackle detail row's buttons, labels,
 * stat widgets and comparison arrows by child name.
 */
using UnityEngine;

public class ItemData : MonoBehaviour {
	public System.Collections.Generic.IDictionary<string, object> Data = new System.Collections.Generic.Dictionary<string, object>();

	/// <summary>
	/// Even a read adds an ItemData component when the object has none, so the lookup never fails
	/// on a bare object.
	/// </summary>
	public static object Get(GameObject item, string key, object defaultValue) {
		var data = checkItemData(item);
		return data.Get(key, defaultValue);
	}

	private static ItemData checkItemData(GameObject item) {
		var data = item.GetComponent<ItemData>();
		if (data == null) {
			data = item.AddComponent<ItemData>();
		}
		return data;
	}

	public static void Set(GameObject item, string key, object value) {
		var data = checkItemData(item);
		data.Set(key, value);
	}

	/// <summary>
	/// A missing key yields defaultValue; a key stored with a null value returns null, not the
	/// default.
	/// </summary>
	public object Get(string key, object defaultValue) {
		if (Data.ContainsKey(key)) {
			return Data[key];
		}
		return defaultValue;
	}

	public void Set(string key, object value) {
		// Indexer assignment overwrites any earlier value for the key instead of throwing on
		// duplicates.
		Data[key] = value;
	}
}

public class TackleDetailItemViewModel : BaseViewModel {
	
	
	#region Data

	private const string Key_Repair = "Repair";
	
	#region Public UI members

	public GameObject AddMore;
	public GameObject Equip;

	public GameObject EquipText;
	public GameObject Equipped;
	public GameObject AddMoreOrRepair;

	#endregion
	
	#region Private members

	/// <summary>
	/// 补钱: 1:补充以使其变为Max值，2:补充数量
	/// </summary>
	public GameObject AddMoreOrRepairText;
	/// <summary>
	/// 卖掉按钮
	/// </summary>
	public GameObject Sell;
	/// <summary>
	/// 名称
	/// </summary>
	public GameObject PropName;
	public GameObject PropIcon;
	/// <summary>
	/// 文本
	/// </summary>
	public GameObject SellText;
	/// <summary>
	/// Key for this view's row model in ItemData, distinct from the shop row key.
	/// </summary>
	public static string Key_Item_Data = "KEY_TackleDetailItemViewModel";
	private const string Key_Add_More = "Add More";
	public GameObject Prop1;
	public GameObject Prop2;
	public GameObject Prop3;
	public GameObject Diff1;
	public GameObject Diff2;
	public GameObject Diff3;
	public GameObject Arrow1;
	public GameObject Arrow2;
	public GameObject Arrow3;


	#endregion

	#endregion

	public void Bind(GameObject item) {
		// Fields are resolved by child name, so the prefab's child names must match these strings.
		gameObject = item;
		AddMore = item.FindChild("AddMore");
		Equip = item.FindChild("Equip");
		EquipText = item.FindChild("EquipText");
		Equipped = item.FindChild("Equipped");
		AddMoreOrRepair = item.FindChild("AddMoreOrRepair");
		AddMoreOrRepairText = item.FindChild("AddMoreOrRepairText");
		Sell = item.FindChild("Btn_Sell");
		SellText = item.FindChild("SellText");
		PropName = item.FindChild("PropName");
		PropIcon = item.FindChild("PropIcon");
		Prop1 = item.FindChild("Prop1");
		Prop2 = item.FindChild("Prop2");
		Prop3 = item.FindChild("Prop3");
		Diff1 = item.FindChild("Diff1");
		Diff2 = item.FindChild("Diff2");
		Diff3 = item.FindChild("Diff3");
		Arrow1 = item.FindChild("Arrow1");
		Arrow2 = item.FindChild("Arrow2");
		Arrow3 = item.FindChild("Arrow3");
	}
}
