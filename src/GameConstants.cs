/// <summary>
/// Tuning values of the arena; the round field is a circle of FieldRadius around the centre.
/// </summary>
public static class GameConstants
{
    public const float FieldRadius = 40f;

    public const float DurationSurviveMode = 120f;   // seconds
    public const float DurationScavengerMode = 150f; // seconds
    public const float ScavengerRecoverTime = 5f;    // seconds

    public const int DNAforLevel = 100;              // accumulated DNA a player level
    public const float PlayerSpeed = 6f;
    public const float PlayerMaxHealth = 100f;
    public const float EnemySpeed = 4f;
    public const float EnemyMaxHealth = 100f;

    public const float BuffTime = 10f;               // seconds
    public const float AbilityTime = 15f;            // seconds
    public const float MonsterHealValue = 25f;
    public const float DebuffDamageValue = 30f;

    public const int SpawnTries = 5;                 // random points tried before the last is taken

    public static int GameMode_CountBot(GameMode.eGameMode mode)
    {
        switch (mode)
        {
            case GameMode.eGameMode.Survive:
                return 9;
            case GameMode.eGameMode.Scavenger:
                return 5;
            default:
                return 7;
        }
    }
}
