/*
 * A fire attack that kills any enemy with an AttackedTrigger it touches, and destroys objects
 * tagged "Suriken" with a block sound. API_SwtchOn activates it and plays the start state, then
 * switches to the main state 0.857 s later. API_Finish stops the killing, plays the finish state
 * and deactivates it 0.857 s later.
 */
using UnityEngine;

public class Katon : MonoBehaviour
{
    public AudioSource blockSuriken;
    public Animator animatorController;
    public bool isFinish;
    
    void OnTriggerEnter2D(Collider2D other)
    {
        // After API_Finish, contacts have no effect until API_SwtchOn clears the flag.
        if (isFinish)
            return;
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

    private void _SetKatonAnimation()
    {
        // Runs 0.857 s after API_SwtchOn. Each of the three state setters leaves exactly one
        // animator flag true.
        animatorController.SetBool("IsStart", false);
        animatorController.SetBool("IsKaton", true);
        animatorController.SetBool("IsFinish", false);
    }

    private void _SwitchOff()
    {
        gameObject.SetActive(false);
    }

    public void API_Finish()
    {
        // Set first, so nothing is killed while the finish animation plays.
        isFinish = true;
        animatorController.SetBool("IsStart", false);
        animatorController.SetBool("IsKaton", false);
        animatorController.SetBool("IsFinish", true);
        // Deactivation waits 0.857 s so the finish state can play.
        Invoke("_SwitchOff", 0.857f);
    }

    public void API_SwtchOn()
    {
        // Activated before the animator flags are set and before the delayed call is scheduled.
        gameObject.SetActive(true);
        isFinish = false;
        animatorController.SetBool("IsStart", true);
        animatorController.SetBool("IsKaton", false);
        animatorController.SetBool("IsFinish", false);
        Invoke("_SetKatonAnimation", 0.857f);
    }
}
