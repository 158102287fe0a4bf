using UnityEngine;

/// <summary>
/// The enemy's trigger object, named TriggerForFox, that the skills look for; target is where Sakura's
/// star aims.
/// </summary>
public class TriggerForFox : MonoBehaviour
{
    public Enemy enemy;
    public Transform target;
}
