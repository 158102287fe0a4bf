/*
 * A thrown star that detaches from its parent and spins clockwise at 500 degrees per second.
 * SetFromTo places it, aims it and pushes it toward a point. On any collision, it kills the enemy
 * behind the TriggerForFox it hit and destroys itself.
 */
using UnityEngine;

public class SakuraSuriken : MonoBehaviour
{
    private Vector3 _target;
    private Vector3 _direction;
    private float _shiftingSpeed = 5f;
    public Rigidbody2D _rigidbody2d;
    
    void Awake()
    {
        transform.parent = null;
    }

    void Update()
    {
        _Rotation();
    }

    private void _Rotation()
    {
        transform.Rotate(Vector3.forward, -Time.deltaTime * 500, Space.Self);
    }

    public void SetFromTo(Vector3 from, Vector3 to)
    {
        transform.position = from;
        _target = to;
        // Matching z keeps LookAt within the sprite's plane. The extra -90° turn about local y
        // then points the local x axis, not z, at the target.
        _target.z = transform.position.z;
        transform.LookAt(_target);
        transform.Rotate(0f, -90f, 0f);
        // The force applied below has a magnitude of 5 × Time.deltaTime, about 0.083 at 60 frames
        // per second.
        _direction = new Vector3(_target.x, _target.y, 0f) - transform.position;
        _direction.z = 0;
        // Thrown once the direction is known.
        _rigidbody2d.AddForce(_direction.normalized * _shiftingSpeed * Time.deltaTime);
    }
    
    void OnCollisionEnter2D(Collision2D coll)
    {
        TriggerForFox forFox = coll.gameObject.GetComponent<TriggerForFox>();
        // Assumes the collided object carries a TriggerForFox. Its BoxCollider2D is disabled
        // before the kill so the enemy stops producing contacts.
        forFox.GetComponent<BoxCollider2D>().enabled = false;
        Enemy enemy = forFox.enemy;
        enemy.API_Die();
        
        Destroy(gameObject);
    }
}
