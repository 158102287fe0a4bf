/*
 * Restores static game state to starting values. PlatformChecker's shared lists are replaced with
 * new ones, so references held elsewhere keep their old contents.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaticReseter : MonoBehaviour
{
    public static void ResetAll()
    {
        CharacterController.foxShotNumber = 0;
        GameData.money = 0;
        GameData.scored = 0;
        GameData.killed = 0;
        GameData.isLose = false;
        GameData.currentScene = CurrentScene.Shrub;
        PlatformChecker.enemies = new List<Enemy>();
        PlatformChecker.enemiesSpawn = new List<Vector3>();
    }
}
