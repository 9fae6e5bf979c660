/// <summary>
/// A giant crab, placed away from the player and the centre.
/// </summary>
public class TrapGigantCrab : WorldObjectSpawner, ITrap
{
    public void Spawn()
    {
        SpawnTrap();
    }
}
