/// <summary>
/// A spring that heals monsters, placed away from the player and the centre.
/// </summary>
public class TrapMonsterHeal : WorldObjectSpawner, ITrap
{
    public void Spawn()
    {
        SpawnTrap();
    }
}
