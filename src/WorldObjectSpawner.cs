using Helpers;
using UnityEngine;

/// <summary>
/// Base of everything scattered on the field: places objects at free random points.
/// </summary>
public class WorldObjectSpawner : MonoBehaviour
{
    /// <summary>
    /// Keeps the object's height; a point where another object lies within size.x is passed over,
    /// and after SpawnTries points the last one is taken.
    /// </summary>
    public void SpawnObject(GameObject obj, Vector3 size)
    {
        Vector3 point = obj.transform.position;
        for (int i = 0; i < GameConstants.SpawnTries; i++)
        {
            point = Helper.GetRandomPointOnGameField(obj.transform.position.y);
            if (!IsTaken(obj, point, size.x))
            {
                break;
            }
        }
        obj.transform.position = point;
    }

    private static bool IsTaken(GameObject obj, Vector3 point, float radius)
    {
        foreach (Collider col in Physics.OverlapSphere(point, radius, -1, QueryTriggerInteraction.UseGlobal))
        {
            if (col.gameObject != obj)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Traps keep MIN_DISTANCE_TRAP_FROM_PLAYER from the player and MIN_DISTANCE_TRAP_FROM_CENTER
    /// from the centre of the field.
    /// </summary>
    protected void SpawnTrap()
    {
        Vector3 player = GameManager.Link.player.transform.position;
        player.y = 0;
        Vector3 point;
        do
        {
            SpawnObject(gameObject, GetObjectRadius(gameObject));
            point = new Vector3(transform.position.x, 0, transform.position.z);
        }
        while (Vector3.Distance(point, player) < TrapsManager.MIN_DISTANCE_TRAP_FROM_PLAYER || point.magnitude < TrapsManager.MIN_DISTANCE_TRAP_FROM_CENTER);
    }

    public static Vector3 GetObjectRadius(GameObject obj)
    {
        return obj.GetComponent<Collider>().bounds.extents;
    }
}
