using UnityEngine;

public static class MyExtension
{
    /// <summary>
    /// Empties a list holder by destroying its children, so a list is rebuilt rather than appended to.
    /// </summary>
    public static void ClearChildren(this Transform transform)
    {
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(transform.GetChild(i).gameObject);
        }
    }
}
