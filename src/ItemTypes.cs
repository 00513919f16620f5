using UnityEngine;



/// <summary>
/// Empty component with no fields or methods, so attaching it adds only the MonoBehaviour itself.
/// </summary>
public class ItemTypes : MonoBehaviour
{


}
