/*
 * When an enemy's "TriggerForFox" collider enters, that enemy is told to start a sakura attack
 * toward its target's position.
 */
using UnityEngine;

public class SpawnSakuraSuriken : MonoBehaviour
{
    public Menu menu;
    
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "TriggerForFox")
        {
            TriggerForFox forFox = other.GetComponent<TriggerForFox>();
            forFox.enemy.API_SakuraSurikenAttacked(forFox.target.position);
        }
    }
}
