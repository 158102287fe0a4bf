using UnityEngine;

/// <summary>
/// Marks a collider whose enemy dies when a skill touches it.
/// </summary>
public class AttackedTrigger : MonoBehaviour
{
    public Enemy enemy;
}
