/*
 * Collects all colliders within 15 units of this object about every 0.4 seconds, skipping its own.
 * It wraps each one with its distance and passes the list to a handler set through
 * SetDetectionHandler. DetectedObject counts two entries as equal when they reference the same
 * GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class DetectedObject
{
    public GameObject gameObject;
    public float distance;

    public override bool Equals(object obj)
    {
        DetectedObject other = obj as DetectedObject;
        if (other == null)
        {
            return false;
        }

        if (gameObject == null)
        {
            // a null owner means it's not initiated, so it's not equal to one that's assigned.
            return false;
        }

        if (Object.ReferenceEquals(this.gameObject, other.gameObject))
        {
            return true;
        }

        return false;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
}

public class FindObjectsInArea : MonoBehaviour
{
    /// <summary>
    /// detections objects into clostest area by specyfic value
    /// </summary>
    #region Variables
    public static float maximumDetectionZone = 15f;
    private static float checkPeriodicity = 0.4f; // period check detecte object in seconds

    private IDetectionAreaHandler detectionHandler;
    #endregion

    private float _timer;
    private Transform _transform;

    void Start()
    {
        _transform = transform;
    }

    public void SetDetectionHandler(IDetectionAreaHandler handler)
    {
        detectionHandler = handler;
    }

    private void Update()
    {
        // The timer starts at 0, so the first check runs only after 0.4 seconds have built up. At
        // 60 fps a check runs about every 24 frames.
        if (_timer >= checkPeriodicity)
        {
            CollisionChecker();
            _timer = 0f;
        }

        _timer += Time.deltaTime;
    }

    private void CollisionChecker()
    {
        // Without a handler, an error is logged on every check, not just once.
        if (detectionHandler == null)
        {
            Debug.LogError("Detection handler was not found");
            return;
        }

        // Layer mask -1 means all layers, and whether triggers count follows the physics settings.
        // A new list is built on every check. The radius is static, so all instances share it.
        Collider[] detectedObjects = Physics.OverlapSphere(_transform.position, maximumDetectionZone, -1, QueryTriggerInteraction.UseGlobal);

        List<DetectedObject> objList = new List<DetectedObject>();
        for (int i = 0; i < detectedObjects.Length; i++)
        {
            if (gameObject == detectedObjects[i].gameObject) continue; //ignore if found object is my detection area

            DetectedObject obj = new DetectedObject();
            obj.gameObject = detectedObjects[i].gameObject;
            // Distance is measured between transform positions, not to the nearest point of the
            // collider.
            obj.distance = Vector3.Distance(_transform.position, obj.gameObject.transform.position);
            objList.Add(obj);
        }

        detectionHandler.ReceiveDetectedObjects(objList);
    }
}
