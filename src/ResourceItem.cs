using UnityEngine;

public class ResourceItem : MonoBehaviour
{
    /// <summary>
    /// The scene builds no ResourceItem, so nothing sets this there.
    /// </summary>
    public ResourceIcon icon;
}
