using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new round of the scene the start builds, with nothing saved from earlier tests.
/// </summary>
public static class Round
{
    public static CharacterController New(int character)
    {
        PlayerPrefs.DeleteAll();
        StaticReseter.ResetAll();
        AdsController.Instance().isConnected = true;
        GameScene.Start(character);
        return GameScene.characters[character];
    }

    /// <summary>
    /// A platform enters the checker after the first one; returns the enemies it brought, placed.
    /// </summary>
    public static Enemy[] Spawn()
    {
        GameScene.Touch(GameScene.platformChecker, GameScene.worldShifter.platforms[0]);
        Enemy[] before = Object.FindObjectsOfType<Enemy>();
        GameScene.Touch(GameScene.platformChecker, GameScene.worldShifter.platforms[2]);
        GameScene.Run(0.12f);
        return Object.FindObjectsOfType<Enemy>().Except(before).ToArray();
    }

    public static void Lose()
    {
        GameScene.characters[DataSaver.SelectedCharacter].API_Attacked(1000f);
        GameScene.Run(1.6f);
    }
}
