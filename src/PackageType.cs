/*
 * Describes a bundle of six tackle types by storing one PropID per slot and resolving each slot to
 * its model through reflection. Get<T> reads the string property named after the requested type
 * plus "Item" and finds the matching record in that type's repository. GetList calls Get<T> for
 * all six slots in a fixed order.
 */
using ActiveStore;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public class PackageType : PropType<PackageType>
{
    public string RodTypeItem { get { return mRodTypeItem; } set { mRodTypeItem = value; } }
    public string ReelTypeItem { get { return mReelTypeItem; } set { mReelTypeItem = value; } }
    public string LineTypeItem { get { return mLineTypeItem; } set { mLineTypeItem = value; } }
    public string FloatTypeItem { get { return mFloatTypeItem; } set { mFloatTypeItem = value; } }
    public string HookTypeItem { get { return mHookTypeItem; } set { mHookTypeItem = value; } }
    public string BaitLureTypeItem { get { return mBaitLureTypeItem; } set { mBaitLureTypeItem = value; } }
    public string Description { get; set; }

    #region Get
    /// <summary>
    /// For RodType this reads RodTypeItem. An unset slot makes ToString throw, no matching record
    /// gives null, and two records with the same PropID make SingleOrDefault throw.
    /// </summary>
    public T Get<T>() where T : ASModel, IAttritorType
    {
        PropertyInfo pi = this.GetType().GetProperty(typeof(T).Name + "Item");
        string id = pi.GetValue(this, null).ToString();
        return ASModel<T>.Repository.Where(e => e.PropID == id).SingleOrDefault();
    }

    /// <summary>
    /// Entries can be null when a slot's PropID matches no stored type.
    /// </summary>
    public List<IAttritorType> GetList()
    {
        return new List<IAttritorType>() { 
                                        Get<RodType>(),
                                        Get<ReelType>(),
                                        Get<LineType>(),
                                        Get<FloatType>(),
                                        Get<HookType>(),
                                        Get<BaitLureType>() };
    }

    #endregion

    // variable member for property
    private string mRodTypeItem;
    private string mReelTypeItem;
    private string mLineTypeItem;
    private string mFloatTypeItem;
    private string mHookTypeItem;
    private string mBaitLureTypeItem;
}
