/*
 * Tells the enemy behind any entering "TriggerForFox" collider that the black hole hit it.
 */
using UnityEngine;

public class BlackHoleTrigger : MonoBehaviour
{
    
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "TriggerForFox")
        {
            other.GetComponent<TriggerForFox>().enemy.API_BlackHoleAttacked();
        }
    }
}
