// Stand-in for the on-screen joystick package (not its code): the direction the finger holds,
// each axis -1..1, released to zero when the finger lifts.
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour
{
    public float Horizontal;
    public float Vertical;

    public void OnPointerUp(PointerEventData eventData)
    {
        Horizontal = 0;
        Vertical = 0;
    }
}
