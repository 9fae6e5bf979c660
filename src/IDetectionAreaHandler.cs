/*
 * Receives the objects a detection area found; Enemy picks the nearest food.
 */
using System.Collections.Generic;

public interface IDetectionAreaHandler
{
    void ReceiveDetectedObjects(List<DetectedObject> objects);
}
