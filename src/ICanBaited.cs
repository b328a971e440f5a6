/// <summary>
/// Contract for something that can be baited: probability (also settable), grade, weight, strength,
/// rewards, identity and a caught flag.
/// </summary>
public interface ICanBaited
{
    float GetProbability();
    string GetGrade();
    void SetProbability(float probability);
    float GetWeight();
    float GetStrength();
    int GetCoins();
    int GetXP();
    string GetUID();
    string GetName();
    void SetCatched();
    bool GetCatched();
    float GetBaitedCoef();
    float GetVisualSize();
    bool GetCanJump();
}
