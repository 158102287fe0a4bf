/*
 * Holds three distribution flags, the first on by default, and survives scene loads.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{
    public bool isGooglePlay = true, isYandex, isAmazon;
    
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
