using System;

/// <summary>
/// What the game interface shows: the round DNA and the seconds left in the mode.
/// </summary>
public static class GameInterfaceDelegates
{
    public static Action OnDNAUpdated = delegate { };
    public static Action<int> OnGameModeTimerUpdate = delegate { };
}
