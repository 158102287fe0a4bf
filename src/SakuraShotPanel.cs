/*
 * Spins the object about z at 50 degrees per second and pulses its scale, with every axis changing
 * by 0.5 per second.
 */
using UnityEngine;

public class SakuraShotPanel : MonoBehaviour
{
    private Vector3 startSurikenScale;
    private bool _isExtention;
    
    void Awake()
    {
        startSurikenScale = transform.localScale;
        _isExtention = true;
    }
    
    void Update()
    {
        _RotateSuriken();
        _ResizeSuriken();
    }

    private void _RotateSuriken()
    {
        // Reads the current Euler angles each frame and adds this frame's share of the 50 degrees
        // to z.
        transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z + 50 * Time.deltaTime);
    }

    private void _ResizeSuriken()
    {
        // Growth is judged on x alone. Starting at 1, the object grows until x passes 1.05, then
        // shrinks until x is back at or under 1, and growth resumes.
        if (transform.localScale.x - startSurikenScale.x < 0.05 && _isExtention)
        {
            transform.localScale = new Vector3(transform.localScale.x + 0.5f * Time.deltaTime,
                transform.localScale.y + 0.5f * Time.deltaTime, transform.localScale.z + 0.5f * Time.deltaTime);
        }
        else
        {
            _isExtention = false;
            transform.localScale = new Vector3(transform.localScale.x - 0.5f * Time.deltaTime,
                transform.localScale.y - 0.5f * Time.deltaTime, transform.localScale.z - 0.5f * Time.deltaTime);
            // Shrinking stops one frame after crossing the start size, so each end of the pulse
            // can overshoot by one frame's step.
            if (startSurikenScale.x - transform.localScale.x >= 0)
            {
                _isExtention = true;
            }
        }
    }
}
