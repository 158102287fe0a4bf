/*
 * Marks itself invisible once no camera sees it. Shifting moves it right by the given width minus
 * 12, so a width of 30 moves it 18.
 */
using UnityEngine;

public class Platform : MonoBehaviour
{
    public Vector3[] enemySpawnPoints;
    public bool isBottomOnly;
    public bool isInvisible;
    
    void Awake()
    {
        isInvisible = false;
    }
 
    void OnBecameInvisible()
    {
        isInvisible = true;
    }

    public void Shifting(float platformsWidth)
    {
        // Assigning a Vector2 also sets z to 0.
        gameObject.transform.position = new Vector2(gameObject.transform.position.x + platformsWidth - 12, gameObject.transform.position.y);
    }
}
