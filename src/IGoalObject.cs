/*
 * Something a monster can head for: its position and object.
 */
using UnityEngine;

public interface IGoalObject
{
    Vector3 GetPosition();
    GameObject GetGameObject();
}
