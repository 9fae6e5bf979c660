/// <summary>
/// The values the player's skin gives: 0 speed, 1 max health.
/// </summary>
public class Skin
{
    public float[] TotalValues = { GameConstants.PlayerSpeed, GameConstants.PlayerMaxHealth };

    public float GetActualTotalValue(int index)
    {
        return TotalValues[index];
    }
}
