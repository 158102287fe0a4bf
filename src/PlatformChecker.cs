/*
 * Spawns enemy waves on platforms as they pass through this trigger. Each entering Platform picks
 * a random layout, adds that layout's local offsets to the shared enemiesSpawn list, and
 * instantiates one random enemy prefab per offset, far away at (100,100,0). 0.1 s later,
 * _PlaceEnemies pairs the shared enemies list with the offsets by index, moves each enemy and
 * empties both lists. Update widens the prefab pool as GameData.killed grows, and the very first
 * contact is skipped.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlatformChecker : MonoBehaviour
{
    /// <summary>
    /// Static and overwritten on contact. platform is overwritten on every contact after the first,
    /// becoming null for colliders without a Platform, while spawnedPlatform changes only when a
    /// Platform is found.
    /// </summary>
    public static Transform spawnedPlatform;
    public static Platform platform;
    /// <summary>
    /// Only the first contact after creation is skipped, because nothing sets this back to true.
    /// </summary>
    private bool _isFirst = true;
    /// <summary>
    /// Random.Range(0, _limitRandom) picks among the first _limitRandom prefabs, so this array
    /// needs at least five entries once 15 kills are reached.
    /// </summary>
    public GameObject[] enemiesGo;
    /// <summary>
    /// Exclusive upper bound for the prefab index. A value of 1 means only enemiesGo[0] is used.
    /// </summary>
    private int _limitRandom = 1;

    /// <summary>
    /// Shared with spawned enemies, which add themselves in Awake; indices must line up with
    /// enemiesSpawn.
    /// </summary>
    public static List<Enemy> enemies = new List<Enemy>();
    /// <summary>
    /// Local offsets waiting to be applied, one per instantiated enemy, kept in the order they were
    /// added.
    /// </summary>
    public static List<Vector3> enemiesSpawn = new List<Vector3>();

    void Awake()
    {
        // Reset to the first prefab only, whatever the kill count. Update raises it again from the
        // next frame once killed is 3 or more.
        _limitRandom = 1;
    }

    void Update()
    {
        // Kill thresholds map to pool size: 3–6 kills give 2, 7–10 give 3, 11–14 give 4, and 15 or
        // more give 5. For example, 8 kills allows prefab indices 0 to 2. Below 3, no branch runs
        // and the value is left as it is.
        if (GameData.killed >= 15)
        {
            _limitRandom = 5;
        }
        else if(GameData.killed >= 11)
        {
            _limitRandom = 4;
        }
        else if(GameData.killed >= 7)
        {
            _limitRandom = 3;
        }
        else if(GameData.killed >= 3)
        {
            _limitRandom = 2;
        }
    }
    
    void OnTriggerEnter2D(Collider2D other)
    {
        // The first collider to enter after creation produces no wave, whatever it is.
        if (_isFirst)
        {
            _isFirst = false;
            return;
        }
        // Colliders without a Platform component stop here and spawn nothing.
        platform = other.gameObject.GetComponent<Platform>();
        if (!platform)
            return;
        spawnedPlatform = other.transform;
        int layout = 0;
        // Random.Range with int arguments excludes the maximum. Bottom-only platforms draw 0–14
        // and get only lower-row layouts. Other platforms draw 0–20 and can also reach the
        // upper-row layouts 15–20.
        if (platform.isBottomOnly)
        {
            layout = 15;
        }
        else
        {
            layout = 21;
        }
        layout = Random.Range(0, layout);
        // Offsets use a lower row at y 0.456 (x 2.5, 0.8 and -1.2) and an upper row at y 1.668 (x
        // 2.5 and 0.5). Every case adds exactly one offset per Instantiate, in matching order,
        // which keeps the index pairing in _PlaceEnemies intact.
        switch (layout)
        {
            case 0:
                enemiesSpawn.Add(new Vector3(2.5f, 0.456f, -0.01f));
                // Prefabs are created at (100,100,0) and stay there until _PlaceEnemies moves
                // them.
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 1:
                enemiesSpawn.Add(new Vector3(2.5f, 0.456f, -0.01f));
                enemiesSpawn.Add(new Vector3(0.8f, 0.456f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 2:
                enemiesSpawn.Add(new Vector3(2.5f, 0.456f, -0.01f));
                enemiesSpawn.Add(new Vector3(-1.2f, 0.456f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 3:
                enemiesSpawn.Add(new Vector3(2.5f, 0.456f, -0.01f));
                enemiesSpawn.Add(new Vector3(0.8f, 0.456f, -0.01f));
                enemiesSpawn.Add(new Vector3(-1.2f, 0.456f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 4:
                // Cases 4–14 each place a single enemy, cycling through the three lower spots.
                // Counting case 0 too, a bottom-only platform gets one enemy with probability
                // 12/15, two with 2/15 (cases 1 and 2) and three with 1/15 (case 3). For a single
                // enemy, each lower spot has 4 of the 15 outcomes.
                enemiesSpawn.Add(new Vector3(-1.2f, 0.456f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 5:
                enemiesSpawn.Add(new Vector3(0.8f, 0.456f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 6:
                enemiesSpawn.Add(new Vector3(-1.2f, 0.456f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 7:
                enemiesSpawn.Add(new Vector3(2.5f, 0.456f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 8:
                enemiesSpawn.Add(new Vector3(0.8f, 0.456f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 9:
                enemiesSpawn.Add(new Vector3(-1.2f, 0.456f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 10:
                enemiesSpawn.Add(new Vector3(2.5f, 0.456f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 11:
                enemiesSpawn.Add(new Vector3(0.8f, 0.456f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 12:
                enemiesSpawn.Add(new Vector3(-1.2f, 0.456f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 13:
                enemiesSpawn.Add(new Vector3(2.5f, 0.456f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 14:
                enemiesSpawn.Add(new Vector3(0.8f, 0.456f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 15:
                // Cases 15–20 occur only on platforms that are not bottom-only, and they use the
                // upper row alone or mixed with lower spots. On such platforms, 13 of the 21
                // outcomes still spawn a single enemy, 5 spawn two and 3 spawn three.
                enemiesSpawn.Add(new Vector3(2.5f, 1.668f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 16:
                enemiesSpawn.Add(new Vector3(2.5f, 1.668f, -0.01f));
                enemiesSpawn.Add(new Vector3(0.5f, 1.668f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 17:
                enemiesSpawn.Add(new Vector3(2.5f, 0.456f, -0.01f));
                enemiesSpawn.Add(new Vector3(2.5f, 1.668f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 18:
                enemiesSpawn.Add(new Vector3(2.5f, 0.456f, -0.01f));
                enemiesSpawn.Add(new Vector3(2.5f, 1.668f, -0.01f));
                enemiesSpawn.Add(new Vector3(0.5f, 1.668f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 19:
                enemiesSpawn.Add(new Vector3(2.5f, 1.668f, -0.01f));
                enemiesSpawn.Add(new Vector3(-1.2f, 0.456f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 20:
                enemiesSpawn.Add(new Vector3(-1.2f, 0.456f, -0.01f));
                enemiesSpawn.Add(new Vector3(2.5f, 1.668f, -0.01f));
                enemiesSpawn.Add(new Vector3(0.5f, 1.668f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 21:
                enemiesSpawn.Add(new Vector3(2.5f, 0.456f, -0.01f));
                enemiesSpawn.Add(new Vector3(0.8f, 0.456f, -0.01f));
                enemiesSpawn.Add(new Vector3(2.5f, 1.668f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
            case 22:
                enemiesSpawn.Add(new Vector3(2.5f, 0.456f, -0.01f));
                enemiesSpawn.Add(new Vector3(-1.2f, 0.456f, -0.01f));
                enemiesSpawn.Add(new Vector3(2.5f, 1.668f, -0.01f));
                enemiesSpawn.Add(new Vector3(0.5f, 1.668f, -0.01f));
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                Instantiate(enemiesGo[Random.Range(0, _limitRandom)], new Vector3(100, 100, 0), Quaternion.identity);
                break;
        }
        
        // Placement waits 0.1 s. Waves from contacts within that window pile up in the same lists
        // and are all placed by the first pending call, which leaves later calls with empty lists.
        Invoke("_PlaceEnemies", 0.1f);
    }

    /// <summary>
    /// Walks the shared enemies list by index and writes the matching offset as localPosition, so
    /// the offset is relative to each enemy's parent at that moment. Enemies must not outnumber
    /// offsets.
    /// </summary>
    private void _PlaceEnemies()
    {
        for (int i = 0; i < enemies.Count; i++)
        {
            enemies[i].transform.localPosition = enemiesSpawn[i];
        }
        
        // Both lists are cleared together so the next wave starts pairing again from index 0.
        enemiesSpawn.Clear();
        enemies.Clear();
    }
}
