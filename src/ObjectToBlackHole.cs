/*
 * Pulls a particle system's particles toward the object tagged "BlackHole" and tints them. Awake
 * precomputes unit-length versions of the configured colors, and OnEnable finds the black hole and
 * turns the particle object on. Each LateUpdate builds a force direction from this object's offset
 * to the hole, then rewrites every live particle's velocity and color. The particle system is
 * removed once the hole lies far enough to the right.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class ObjectToBlackHole : MonoBehaviour
{
    public GameObject currentParticleSystemGO;
    public ParticleSystem currentParticleSystem;
    private Transform _blackHole;
    private Vector3 _forceDirection;
    private Color[] _colorsNormalize;
    public Color32[] colors;

    private ParticleSystem.Particle[] particles;
    private int count;
    
    void Awake()
    {
        // Each RGB triple is treated as a vector and scaled to length 1, with alpha 1. For
        // example, (255,0,0) becomes (1,0,0) and (255,255,0) becomes about (0.707,0.707,0).
        _colorsNormalize = new Color[colors.Length];
        for (int i = 0; i < colors.Length; i++)
        {
            Vector3 temp = new Vector3(colors[i].r, colors[i].g, colors[i].b);
            temp.Normalize();

            _colorsNormalize[i] = new Color(temp.x, temp.y, temp.z);
        }
    }

    void OnEnable()
    {
        // Requires an active object tagged BlackHole at the moment this component is enabled.
        _blackHole = GameObject.FindWithTag("BlackHole").GetComponent<Transform>();
        _forceDirection = _blackHole.position - transform.position;
        _forceDirection.z = 0f;
        currentParticleSystemGO.SetActive(true);
    }

    void LateUpdate()
    {
        // The direction is twice the offset to the hole, plus 2 in x while WorldShifter is not
        // paused. It then loses 1 in y when this object is below y -1, and 2.5 otherwise.
        _forceDirection = _blackHole.position - transform.position;
        _forceDirection *= 2;
        if (!WorldShifter.self.isPaused)
        {
            _forceDirection.x += 2;
        }
        if (transform.position.y < -1f)
        {
            _forceDirection.y -= 1;   
        }
        else
        {
            _forceDirection.y -= 2.5f;
        }

        // With the world running, x reaches 10 once the hole is 4 units to the right (2·4+2).
        // While paused, the hole must be 5 units away. The ParticleSystem component is then
        // destroyed and this frame's particle update is skipped.
        if (_forceDirection.x >= 10)
        {
            Destroy(currentParticleSystem);
            return;
        }
        
        // Particles are copied into an array sized to the live count, each is given a random
        // normalized color and the shared force direction as its velocity, and they are written
        // back. colors needs at least one entry for the index draw.
        particles = new ParticleSystem.Particle[currentParticleSystem.particleCount];
        count = currentParticleSystem.GetParticles(particles);
        for (int i = 0; i < count; i++)
        {
            if (Vector2.Distance(particles[i].position, _blackHole.position) >
                Vector2.Distance(transform.position, _blackHole.position))
            {
                particles[i].velocity = -_forceDirection;
            }
            particles[i].startColor = _colorsNormalize[Random.Range(0, colors.Length)];
            particles[i].velocity = _forceDirection;
        }
        
        currentParticleSystem.SetParticles(particles, count);
    }
}
