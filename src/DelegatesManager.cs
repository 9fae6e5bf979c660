using System;

/// <summary>
/// Game events; each starts with an empty handler so raising one is always safe.
/// </summary>
public static class DelegatesManager
{
    public static Action<Monster, IDamageReason> OnMonsterDeath = delegate { };
    public static Action OnPlayerEatFood = delegate { };
    public static Action<Food> OnMonsterEatFood = delegate { };
    public static Action OnNewGameStarted = delegate { };
    public static Action<GameMode.eGameMode> OnPlayerWinInGameMode = delegate { };
}
