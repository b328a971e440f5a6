using UnityEngine;

/// <summary>
/// The currency comes back as a string, and its amount separately as an int.
/// </summary>
public interface IShoppable  {
        //商品描述
  	   string GetDescription();

		//以哪个货币支付，现金还是金币
	   string GetCurrency();

		//实际货币消耗量
		int GetNumCurrency();

		//商品名字
		string GetName();

		//商品所在图集的名字
		string GetIconName();

		//商品是否为默认的种类
		bool IsDefaultType();
}
