/*
 * Joins IASModel and IBaseType and adds settable shop fields: type, prop ID, count, currency and
 * its amount, plus a grade colour getter.
 */
using UnityEngine;

using ActiveStore;

public interface IPropType: IASModel, IBaseType
{
    string _PropType { get; set; }
    string ShopType { get; set; }
    string PropID { get; set; }
    int Num { get; set; }
    string Currrecy { get; set; }

    int NumCurrency { get; set; }

       Color GetGradeColor();
}
