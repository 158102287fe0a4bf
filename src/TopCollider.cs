/*
 * When a CharacterController collides with this object, its jump flag is cleared. Other objects
 * are ignored.
 */
using UnityEngine;

public class TopCollider : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D coll)
    {
        CharacterController characterController = coll.gameObject.GetComponent<CharacterController>();
        if (!characterController)
            return;
        characterController.isJump = false;
    }
}
