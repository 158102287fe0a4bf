// The start: plays a round of the game in src/ through GameScene, pressing the buttons a player would,
// and prints what the screens show. The first argument picks the character: 0 Naruto, 1 Sakura,
// 2 Sasuke, 3 Kakashi; the second the skill it uses, 1 (default) to 3.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main(string[] args)
    {
        // A non-numeric argument makes int.Parse throw a FormatException.
        GameScene.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        // The index stored by Menu picks the character. Values outside 0 to 3 throw here.
        CharacterController cc = GameScene.characters[DataSaver.SelectedCharacter];
        int skill = args.Length > 1 ? int.Parse(args[1]) : 1;
        // 1.1 seconds is 55 frames.
        GameScene.Run(1.1f);
        _Show("round start");

        GameScene.Run(3f);
        Console.WriteLine("world at x " + GameScene.worldShifter.transform.position.x + ", platforms at " +
            string.Join(", ", GameScene.worldShifter.platforms.Select(p => p.transform.position.x)) + ", floor on: " + GameScene.home.ft.floor.activeSelf);

        cc.Action_Jump();
        // The Hit stands in for landing on the first platform's top collider, which should clear
        // isJump.
        GameScene.Hit(cc, GameScene.topCollider);
        Console.WriteLine("jumped with force " + cc.rigidbody2d.force.y + ", landed: " + !cc.isJump);

        // The platform checker is touched against the first two platforms before any enemies are
        // counted.
        GameScene.Touch(GameScene.platformChecker, GameScene.worldShifter.platforms[0]);
        GameScene.Touch(GameScene.platformChecker, GameScene.worldShifter.platforms[1]);
        GameScene.Run(0.2f);
        Enemy[] enemies = Object.FindObjectsOfType<Enemy>();
        Console.WriteLine("enemies on " + PlatformChecker.spawnedPlatform.name + ": " + string.Join(", ", enemies.Select(e => e.transform.localPosition)));

        cc.Action_Skill(skill);
        // Skill numbers start at 1, so skill 1 touches skills[0].
        GameScene.Touch(cc.skills[skill - 1].transform, enemies[0]);
        GameScene.Run(0.1f);
        // Every Sakura star that is currently active is made to hit the first enemy.
        foreach (SakuraSuriken suriken in Object.FindObjectsOfType<SakuraSuriken>())
            GameScene.Hit(suriken, enemies[0]);
        GameScene.Run(0.5f);
        _Show("skill " + skill);

        // The loop runs until HP reaches 0. i starts at 2, so the platforms touched are 2, 0, 1, 2
        // and so on.
        for (int i = 2; GameData._currentHP > 0; i++)
        {
            GameScene.Touch(GameScene.platformChecker, GameScene.worldShifter.platforms[i % 3]);
            GameScene.Run(0.2f);
            foreach (Enemy enemy in Object.FindObjectsOfType<Enemy>())
                GameScene.Touch(enemy, cc);
            GameScene.Run(0.5f);
            _Show("attacked");
        }
        GameScene.Run(1.6f);
        Console.WriteLine("lose screen: record " + GameScene.gameData.textRecord.text + ", rating shown: " + GameScene.gameData.canvasRating.activeSelf);

        // With the AdsController stub left connected, the video finishes at once.
        GameScene.loseCanvas.Action_YesTwise();
        Console.WriteLine("coins doubled and banked: " + GameScene.loseCanvas.textMoney.text + ", money " + DataSaver.Money);
        Settings settings = GameScene.settings;
        GameScene.loseCanvas.Action_Home();
        Console.WriteLine("home: full-screen ads " + AdsController.Instance().largeBanners + ", settings kept: " + (bool)settings);
        GameScene.Run(1.1f);
        _Show("new round");
    }

    private static void _Show(string screen)
    {
        GameData gd = GameScene.gameData;
        Console.WriteLine(screen + ": lives " + gd.textLives.text + " chakra " + gd.textChakra.text + " money " + gd.textMoney.text +
            " score " + gd.textScored.text + " kills " + gd.textKilled.text);
    }
}
