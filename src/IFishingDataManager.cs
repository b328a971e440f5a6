/// <summary>
/// Declares one settable flag requesting a switch to the catch state.
/// </summary>
public interface IFishingDataManager
{
    bool ChangeStateToCatch { get; set; }

}
