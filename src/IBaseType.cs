/*
 * Common record fields: UID, name, object type, number and order.
 */
using ActiveStore;

public interface IBaseType : IASModel
{
    string UID { get; set; }
    string Name { get; set; }
    string ObjectType { get; set; }
    int No { get; set; }
    int Order { get; set; }
}
