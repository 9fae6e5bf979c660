/// <summary>
/// A rock that gives the player buff 1, placed away from the player and the centre.
/// </summary>
public class TrapBuffRock : WorldObjectSpawner, ITrap
{
    public void Spawn()
    {
        SpawnTrap();
    }
}
