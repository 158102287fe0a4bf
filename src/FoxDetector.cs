/*
 * Gathers enemies whose colliders named "TriggerForFox" enter this trigger, and each frame lets
 * the selected character's dash skill strike them one at a time. While that character's skill flag
 * is on, Update pops the newest enemy, starts the character's teleport and calls the enemy's
 * matching hit method. The character's teleport flags decide when the next enemy may be taken. The
 * list lives across frames and is emptied on each enable.
 */
using System.Collections.Generic;
using UnityEngine;

public class FoxDetector : MonoBehaviour
{
    /// <summary>
    /// Only the controller matching DataSaver.SelectedCharacter is read: 0 uses naruto, 2 sasuke
    /// and 3 kakashi, and any other value makes Update do nothing.
    /// </summary>
    public CharacterController naruto, sasuke, kakashi;
    /// <summary>
    /// Used as a stack, so the enemy that entered most recently is hit first.
    /// </summary>
    private List<Enemy> _enemies;
    
    void Awake()
    {
        _enemies = new List<Enemy>();
    }
    
    void Update()
    {
        switch (DataSaver.SelectedCharacter)
        {
            case 0:
                if(!naruto.isNarutoSkill3Execution)
                    break;
                // Both teleport flags must be false, so a new enemy is taken only after the
                // previous teleport and its return are over. Removing it in the same step means
                // each entry is hit once.
                if (_enemies.Count > 0 && !naruto.isFoxTeleport && !naruto.isFoxBackTeleport)
                {
                    naruto.API_FoxTeleport();
                    _enemies[_enemies.Count - 1].API_FoxAttacked();
                    _enemies.RemoveAt(_enemies.Count - 1);
                }
                break;
            case 2:
                if(!sasuke.isSasukeSkill2Execution)
                    break;
                if (_enemies.Count > 0 && !sasuke.isSasukeSkill2Teleport && !sasuke.isSasukeSkill2BackTeleport)
                {
                    sasuke.API_SasukeTeleport();
                    _enemies[_enemies.Count - 1].API_SasukeSkill2Attacked();
                    _enemies.RemoveAt(_enemies.Count - 1);
                }
                break;
            case 3:
                if (kakashi.isKakashiSkill1Execution)
                {
                    if (_enemies.Count > 0 && !kakashi.isKakashiSkill1Teleport && !kakashi.isKakashiSkill1BackTeleport)
                    {
                        kakashi.API_KakashiTeleport();
                        _enemies[_enemies.Count - 1].API_KakashiSkill1Attacked();
                        _enemies.RemoveAt(_enemies.Count - 1);
                    }
                }
                else if (kakashi.isKakashiSkill3Execution)
                {
                    // Kakashi's first skill wins when both flags are set. The third skill has no
                    // teleport gate, so it takes one enemy every frame until the list is empty.
                    if (_enemies.Count > 0)
                    {
                        _enemies[_enemies.Count - 1].API_KakashiSkill3Attacked();
                        _enemies.RemoveAt(_enemies.Count - 1);
                    }
                }
                break;
        }
    }
    
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "TriggerForFox")
        {
            _enemies.Add(other.GetComponent<TriggerForFox>().enemy);
        }
    }

    void OnEnable()
    {
        // Drops enemies gathered during an earlier activation. On the first enable, Awake has
        // already created the list.
        _enemies.Clear();
    }
}
