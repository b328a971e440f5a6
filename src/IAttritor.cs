/*
 * Contract for an owned item with durability, a count and a link to its type record;
 * implementations repair, use, sell and describe it, and report whether it is equipped, usable or
 * full.
 */
using System;
using ActiveStore;

public interface IAttritor : IASModel
{
    bool IsDefault { get; set; }
    int Durability { get; set; }
    int Num { get; set; }
    string TypeUID { get; set; }
    bool OneOff { get; set; }
    string TypePropID { get; set; }
    void Repair();
    bool Equipped();
    bool CanUse();
    void Use();
    int GetSellPrice();
    void Sell();
    Type GetAttritorTypeType();
    string GetDescription();
    int GetRepairCost();
    IAttritorType GetAttritorType();
    bool Fulled();
    string GetProp1();
    string GetProp2();
    string GetProp3();
}
