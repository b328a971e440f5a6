/*
 * Contract for an item type record that adds repair currency, repair cost and durability to the
 * base and prop fields; it reports ownership, creates an owned item through Bought, and supplies
 * three property strings with optional diffs and arrow directions.
 */
using System;
using ActiveStore;

public interface IAttritorType : IASModel, IBaseType, IPropType
{
    bool IsDefault { get; set; }
    string RepairCurrency { get; set; }
    int RepairCost { get; set; }
    int Durability { get; set; }
    Type GetInstanceType();
    bool Haved();
    IAttritor Bought();
    bool Equipped();
    bool OneOff();
    string GetDescription();
    string GetDescription(int num);
    string GetProp1(int num = -1);
    string GetProp2(int num = -1);
    string GetProp3(int num = -1);
    bool IsShowDiff1();
    bool IsShowDiff2();
    bool IsShowDiff3();
    int GetArrow1Dirct();
    int GetArrow2Dirct();
    int GetArrow3Dirct();
    string GetDiff1();
    string GetDiff2();
    string GetDiff3();
}
