/// <summary>
/// A patch that slows, placed away from the player and the centre.
/// </summary>
public class TrapDeceleration : WorldObjectSpawner, ITrap
{
    public void Spawn()
    {
        SpawnTrap();
    }
}
