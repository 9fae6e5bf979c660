using UnityEngine;

/// <summary>
/// A death ball of Survive mode; DeathBallManager turns it on and off.
/// </summary>
public class TrapDeathBall : MonoBehaviour
{
}
