using UnityEngine;

/// <summary>
/// Holds the floor that Home switches off once it leaves view.
/// </summary>
public class FloorTrigger : MonoBehaviour
{
    public GameObject floor;
}
