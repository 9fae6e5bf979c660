using UnityEngine;

public static class TransformExtension
{
    /// <summary>
    /// The component T of the first child with that tag, or default when none has it.
    /// </summary>
    public static T FindComponentInChildWithTag<T>(this Transform parent, string tag)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).tag == tag)
            {
                return parent.GetChild(i).GetComponent<T>();
            }
        }
        return default(T);
    }
}
