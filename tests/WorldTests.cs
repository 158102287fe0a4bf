/*
 * World behaviour over a round is tested: the world scrolls and recycles platforms, and platforms
 * bring enemies as they enter the platform checker. Kills widen the pool of enemy numbers and are
 * counted and banked. Enemies wear down the character, jumps are limited until landing, and the
 * floor switches off on a timer. Each test starts with Round.New and advances time with
 * GameScene.Run.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class WorldTests
{
    [Fact]
    public void WorldScrollsAndRecyclesPlatformsOnceUntilDefeat()
    {
        Round.New(0);
        Transform world = GameScene.worldShifter.transform;
        Platform platform = GameScene.worldShifter.platforms[0];
        float x = world.position.x;
        GameScene.Run(1f);
        // The world moves left 4 units a second.
        Assert.InRange(world.position.x, x - 4.01f, x - 3.99f);

        x = platform.transform.position.x;
        // The message stands for the platform leaving the camera's view.
        platform.gameObject.SendMessage("OnBecameInvisible");
        GameScene.Run(0.04f);
        // The platform moves 36 units ahead, less 0.04 seconds of scrolling: 36 − 0.16.
        Assert.InRange(platform.transform.position.x, x + 36f - 0.17f, x + 36f - 0.15f);
        // The flag is cleared once the platform has moved, so it moves only once.
        Assert.False(platform.isInvisible);

        Round.Lose();
        x = world.position.x;
        GameScene.Run(1f);
        // After defeat the world stops scrolling.
        Assert.Equal(x, world.position.x);
    }

    [Fact]
    public void PlatformsBringEnemiesAtTheirLayoutPoints()
    {
        Round.New(0);
        GameScene.Touch(GameScene.platformChecker, GameScene.worldShifter.platforms[1]);
        GameScene.Run(0.12f);
        // The first platform to enter the checker brings no enemies, which is why Round.Spawn
        // touches platforms[0] before the one it counts.
        Assert.Empty(Object.FindObjectsOfType<Enemy>());

        Transform platform = GameScene.worldShifter.platforms[1].transform;
        // Twenty rounds of entries cover the layouts that are chosen at random.
        for (int i = 0; i < 20; i++)
        {
            GameScene.Touch(GameScene.platformChecker, platform);
            Enemy[] enemies = Object.FindObjectsOfType<Enemy>();
            // New enemies wait at a height of 100 until they are placed 0.12 seconds later.
            Assert.All(enemies, e => Assert.Equal(100f, e.transform.position.y));
            GameScene.Run(0.12f);
            // Bottom-only platforms get lower-row layouts only.
            Assert.All(enemies, e => Assert.Same(platform, e.transform.parent));
            Assert.All(enemies, e => Assert.Equal(0.456f, e.transform.localPosition.y));
            Assert.Empty(PlatformChecker.enemies);
            // Destroying them keeps the next pass counting only its own enemies.
            foreach (Enemy enemy in enemies)
                Object.Destroy(enemy.gameObject);
        }
    }

    [Fact]
    public void KillsWidenTheEnemyPool()
    {
        Round.New(0);
        // With no kills, every enemy spawned is number 4.
        Assert.All(Enumerable.Range(0, 10).SelectMany(i => Round.Spawn()), e => Assert.Equal(4, e.number));
        GameData.killed = 3;
        Assert.All(Enumerable.Range(0, 10).SelectMany(i => Round.Spawn()), e => Assert.InRange(e.number, 4, 5));
        GameData.killed = 15;
        // With 15 kills, number 8 shows up at least once in forty spawns.
        Assert.Contains(Enumerable.Range(0, 40).SelectMany(i => Round.Spawn()), e => e.number == 8);
    }

    [Fact]
    public void EnemyDeathCountsAndIsBanked()
    {
        Round.New(0);
        Enemy enemy = Round.Spawn()[0];
        enemy.API_Die();
        Assert.False(enemy);
        GameScene.Run(0.02f);
        Assert.Equal("1", GameScene.gameData.textKilled.text);
        Assert.Equal("40", GameScene.gameData.textScored.text);
        // One death gives 1 kill, 40 score and 4 money on the next frame; declining the double
        // banks the 4.
        Assert.Equal("4", GameScene.gameData.textMoney.text);
        Round.Lose();
        GameScene.loseCanvas.Action_NoTwise();
        Assert.Equal(4, DataSaver.Money);
    }

    [Fact]
    public void EnemiesAttackTheCharacterUntilDefeat()
    {
        CharacterController cc = Round.New(0);
        Enemy enemy = Round.Spawn()[0];
        GameScene.Touch(enemy, GameScene.worldShifter.platforms[1]);
        Assert.Equal(100f, GameData._currentHP);
        for (int hit = 1; hit <= 5; hit++)
        {
            GameScene.Touch(enemy, cc);
            // Spawned enemies are number 4 at zero kills, so their hits play enemy4AttackSound,
            // and each hit costs 20 HP.
            Assert.Equal(hit, GameData.enemy4AttackSound.plays);
            Assert.Equal(100f - 20f * hit, GameData._currentHP);
        }
        // Five hits take all 100 HP, and the lose canvas is open 1.6 seconds later.
        GameScene.Run(1.6f);
        Assert.True(GameScene.gameData.canvasLoose.activeSelf);
    }

    [Fact]
    public void JumpOnceUntilLanding()
    {
        CharacterController cc = Round.New(0);
        cc.Action_Jump();
        cc.Action_Jump();
        Assert.True(cc.isJump);
        // The second jump is ignored: one push of 300.
        Assert.Equal(300f, cc.rigidbody2d.force.y);
        GameScene.Hit(GameScene.topCollider, GameScene.home);
        // The top collider touching home is not a landing; the character touching it is.
        Assert.True(cc.isJump);
        GameScene.Hit(cc, GameScene.topCollider);
        Assert.False(cc.isJump);
        cc.Action_Jump();
        // The pushes add up in the rigidbody: 300 + 300 = 600.
        Assert.Equal(600f, cc.rigidbody2d.force.y);
    }

    [Fact]
    public void HomeLeavingViewSwitchesTheFloorOff()
    {
        Round.New(0);
        GameScene.Run(2.9f);
        Assert.True(GameScene.home.ft.floor.activeSelf);
        GameScene.Run(0.2f);
        // The home floor is still on at 2.9 seconds and off by 3.1.
        Assert.False(GameScene.home.ft.floor.activeSelf);
    }
}
