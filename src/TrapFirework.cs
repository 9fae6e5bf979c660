/// <summary>
/// The giant worm: eats the monster that walks into it, then goes elsewhere.
/// </summary>
public class TrapFirework : WorldObjectSpawner, ITrap
{
    public void Spawn()
    {
        SpawnTrap();
    }

    /// <summary>
    /// Called by AnimatorWorm when the eat state is entered.
    /// </summary>
    public void OnFinishEatAnimation()
    {
        Spawn();
    }
}
