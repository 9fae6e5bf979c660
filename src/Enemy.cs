using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A bot: heads for the nearest food its detection area reports, until that food is gone.
/// </summary>
public class Enemy : Monster, IDetectionAreaHandler
{
    public int EnemyIndexNumber;

    private IGoalObject _goal;

    protected override void Awake()
    {
        base.Awake();
        GetComponent<FindObjectsInArea>().SetDetectionHandler(this);
        SporeAI.Delegates.OnGoalWasDestroyed += OnGoalWasDestroyed;
    }

    private void OnDestroy()
    {
        SporeAI.Delegates.OnGoalWasDestroyed -= OnGoalWasDestroyed;
    }

    /// <summary>
    /// Takes a nickname by its index and the player's level.
    /// </summary>
    public override void Spawn()
    {
        List<string> names = EnemyManager.Link.EnemyNames;
        StatusBar.UpdateNickName(names[EnemyIndexNumber % names.Count]);
        Level = GameManager.Link.player.Level;
        _goal = null;
        base.Spawn();
    }

    public void ReceiveDetectedObjects(List<DetectedObject> objects)
    {
        DetectedObject nearest = null;
        foreach (DetectedObject obj in objects)
        {
            if (obj.gameObject.GetComponent<Food>() != null && (nearest == null || obj.distance < nearest.distance))
            {
                nearest = obj;
            }
        }
        _goal = nearest == null ? null : nearest.gameObject.GetComponent<Food>();
    }

    protected override Vector3 GetMoveDirection()
    {
        if (_goal == null)
        {
            return Vector3.zero;
        }

        Vector3 way = _goal.GetPosition() - transform.position;
        way.y = 0;
        // Slows down on the last step so it lands on the goal.
        return way.magnitude < Speed * Time.deltaTime ? way / (Speed * Time.deltaTime) : way.normalized;
    }

    private void OnGoalWasDestroyed(IGoalObject goal, Monster monster)
    {
        if (goal == _goal)
        {
            _goal = null;
        }
    }

    public void OnEatFood(GameObject food)
    {
        _goal = null;
    }
}
