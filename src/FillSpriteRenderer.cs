using UnityEngine;

/// <summary>
/// A bar filled from the left: the fill 0..1 is its width.
/// </summary>
public class FillSpriteRenderer : MonoBehaviour
{
    public void Fill(float value)
    {
        transform.localScale = new Vector3(value, transform.localScale.y, transform.localScale.z);
    }
}
