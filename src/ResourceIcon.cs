using UnityEngine;

public class ResourceIcon : MonoBehaviour
{
    /// <summary>
    /// Left unset in the scene, so copies of the prefab start with item null.
    /// </summary>
    public ResourceItem item;
}
