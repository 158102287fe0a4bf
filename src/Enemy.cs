using UnityEngine;

/// <summary>
/// An enemy spawned on a platform: attacks the character entering its trigger and dies to the skills.
/// </summary>
public class Enemy : MonoBehaviour
{
    /// <summary>
    /// The enemy's kind, 4 to 8, which picks its attack sound.
    /// </summary>
    public int number;
    public int scored, money;
    public float damage;
    public GameObject sakuraSuriken;
    public ObjectToBlackHole objectToBlackHole;

    /// <summary>
    /// Registers with PlatformChecker, which places it on the spawned platform 0.1s later.
    /// </summary>
    void Awake()
    {
        transform.parent = PlatformChecker.spawnedPlatform;
        PlatformChecker.enemies.Add(this);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        CharacterController characterController = other.GetComponent<CharacterController>();
        if (!characterController)
            return;
        AudioSource[] attackSounds = { GameData.enemy4AttackSound, GameData.enemy5AttackSound, GameData.enemy6AttackSound, GameData.enemy7AttackSound, GameData.enemy8AttackSound };
        attackSounds[number - 4].Play();
        characterController.API_Attacked(damage);
    }

    public void API_Die()
    {
        GameData.killed += 1;
        GameData.scored += scored;
        GameData.money += money;
        Destroy(gameObject);
    }

    public void API_FoxAttacked()
    {
        API_Die();
    }

    public void API_SasukeSkill2Attacked()
    {
        API_Die();
    }

    public void API_KakashiSkill1Attacked()
    {
        API_Die();
    }

    public void API_KakashiSkill3Attacked()
    {
        API_Die();
    }

    /// <summary>
    /// The particles are detached so they outlive the enemy on their way into the black hole.
    /// </summary>
    public void API_BlackHoleAttacked()
    {
        objectToBlackHole.transform.parent = null;
        objectToBlackHole.gameObject.SetActive(true);
        API_Die();
    }

    /// <summary>
    /// Sakura's star starts where its prefab stands and flies at the target.
    /// </summary>
    public void API_SakuraSurikenAttacked(Vector3 target)
    {
        GameObject suriken = Instantiate(sakuraSuriken, sakuraSuriken.transform.position, Quaternion.identity);
        suriken.GetComponent<SakuraSuriken>().SetFromTo(sakuraSuriken.transform.position, target);
    }
}
