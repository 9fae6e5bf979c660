/// <summary>
/// Abilities the player uses for a set time.
/// </summary>
public class Abilities
{
    public enum eType { Double_DNA }

    private readonly Buffs _used = new Buffs();

    public bool IsNowUsedAbility(eType type)
    {
        return _used.IsBuffActive((int)type);
    }

    public void UseAbility(eType type)
    {
        _used.ActivateBuff((int)type, GameConstants.AbilityTime);
    }
}
