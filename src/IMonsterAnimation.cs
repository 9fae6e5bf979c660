/// <summary>
/// Animation calls a monster makes: moving, worm death, death, hits.
/// </summary>
public interface IMonsterAnimation
{
    void Move(float speed, bool status);
    void DeathFromWorm();
    void Death();
    void RandomHit();
}
