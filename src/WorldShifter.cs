using UnityEngine;

/// <summary>
/// Moves the world, which carries the platforms, left each frame and recycles platforms gone out of view.
/// </summary>
public class WorldShifter : MonoBehaviour
{
    public static WorldShifter self;
    public bool isPaused;
    public float speed, platformsWidth;
    public Platform[] platforms;

    void Awake()
    {
        self = this;
    }

    void Update()
    {
        if (isPaused)
            return;
        transform.position = new Vector3(transform.position.x - speed * Time.deltaTime, transform.position.y, transform.position.z);
        foreach (Platform platform in platforms)
        {
            if (platform.isInvisible)
            {
                platform.Shifting(platformsWidth);
                platform.isInvisible = false;
            }
        }
    }
}
