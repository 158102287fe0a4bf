/*
 * Kills any enemy with an AttackedTrigger it touches, and destroys "Suriken"-tagged objects with a
 * block sound. It has no finish state that turns this off.
 */
using UnityEngine;

public class Resengan : MonoBehaviour
{
    public AudioSource blockSuriken;
    
    void OnTriggerEnter2D(Collider2D other)
    {
        AttackedTrigger attackedTrigger = other.gameObject.GetComponent<AttackedTrigger>();
        if (!attackedTrigger)
        {
            if (other.tag == "Suriken")
            {
                blockSuriken.Play();
                Destroy(other.gameObject);
            }
            return;
        }
        attackedTrigger.enemy.API_Die();
    }
}
