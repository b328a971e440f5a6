/// <summary>
/// Purchasable tank item type that declares no members of its own.
/// </summary>
public class TankType : PropType<TankType>
{

}
