/*
 * Singleton that switches the death balls in TrapsManager's pool on or off by index. It hides all
 * of them at Start, and SpawnTwoLastDeathBall later shows indices 2 and 3.
 */
using UnityEngine;

public class DeathBallManager : MonoBehaviour
{
    public static DeathBallManager Link { get; private set; }

    void Awake()
    {
        Link = this;
    }

    void Start()
    {
        DisableAllDeathBallStatus();
    }

    /// <summary>
    /// close all death ball and disable there scripts
    /// </summary>
    public void DisableAllDeathBallStatus()
    {
        for (int i = 0; i < TrapsManager.Link.PoolDeathBall.Count; i++)
        {
            ChangeDeathBallStatus(i, false);
        }
    }

    void Update()
    {

    }

    public void SpawnTwoLastDeathBall()
    {
        ChangeDeathBallStatus(2, true);
        ChangeDeathBallStatus(3, true);
    }

    /// <summary>
    /// Out-of-range indices are ignored, so on a pool of fewer than four balls the missing indices
    /// 2 or 3 do nothing.
    /// </summary>
    private void ChangeDeathBallStatus(int ballID, bool status)
    {
        if (ballID < 0 || ballID >= TrapsManager.Link.PoolDeathBall.Count) return;

        TrapsManager.Link.PoolDeathBall[ballID].gameObject.SetActive(status);
    }
}
