/*
 * Drives each character's skills: Action_Skill takes a 1-based number that maps to skills[number -
 * 1]. GameScene.Touch stands for a trigger entering a skill's area, GameScene.Hit stands for a
 * collision, and GameScene.Run advances time. Enemies come from Round.Spawn. A killed enemy or a
 * blocked star shows up as a reference that reads false.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class SkillTests
{
    [Fact]
    public void SkillSpendsChakraForItsTimeAndIsRefusedOtherwise()
    {
        CharacterController cc = Round.New(0);
        cc.Action_Skill(1);
        // Skill 1 costs 20 of Naruto's 100 chakra.
        Assert.Equal(80f, GameData._currentChakra);
        Assert.True(cc.skills[0].activeSelf);
        cc.Action_Skill(3);
        // Asking for skill 3 at this point changes nothing: chakra stays 80 and skills[2] stays
        // off.
        Assert.Equal(80f, GameData._currentChakra);
        Assert.False(cc.skills[2].activeSelf);
        GameScene.Run(3f);
        // Skill 1 switches itself off within 3 seconds.
        Assert.False(cc.skills[0].activeSelf);

        GameData._currentChakra = 10f;
        cc.Action_Skill(1);
        // 10 chakra is less than the 20 that skill 1 costs, so it is refused, and regen still runs
        // afterwards.
        Assert.Equal(10f, GameData._currentChakra);
        Assert.False(cc.skills[0].activeSelf);
        GameScene.Run(1f);
        Assert.True(GameData._currentChakra > 10f);
    }

    /// <summary>
    /// Resengan (Naruto's skill 1) and Katon (Sasuke's) kill enemies and block thrown stars.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(2)]
    public void SkillKillsEnemiesAndBlocksStars(int character)
    {
        CharacterController cc = Round.New(character);
        Enemy enemy = Round.Spawn()[0];
        cc.Action_Skill(1);
        // A star made by hand, with the tag and collider that the skill reacts to.
        var star = new GameObject("Suriken") { tag = "Suriken" };
        star.AddComponent<BoxCollider2D>();
        GameScene.Touch(cc.skills[0].transform, GameScene.home);
        GameScene.Touch(cc.skills[0].transform, star.transform);
        GameScene.Touch(cc.skills[0].transform, enemy);
        Assert.False(star);
        Assert.False(enemy);
        Assert.True(GameScene.home);
        Assert.Equal(1, GameData.killed);
        // The skill's sound plays exactly once over the three touches.
        Assert.Equal(1, cc.skills[0].GetComponent<AudioSource>().plays);
    }

    [Fact]
    public void KatonStartsFiresAndFinishes()
    {
        CharacterController cc = Round.New(2);
        Animator animator = cc.skills[0].GetComponent<Animator>();
        cc.Action_Skill(1);
        // The animator's flags go from IsStart at once, to IsKaton by 0.9 seconds, to IsFinish by
        // 3 seconds.
        Assert.True(animator.GetBool("IsStart"));
        GameScene.Run(0.9f);
        Assert.True(animator.GetBool("IsKaton"));
        GameScene.Run(2.1f);
        Assert.True(animator.GetBool("IsFinish"));
        Enemy enemy = Round.Spawn()[0];
        GameScene.Touch(cc.skills[0].transform, enemy);
        // In the finish phase the skill stays on but no longer kills, then switches off within 0.9
        // seconds more.
        Assert.True(enemy);
        Assert.True(cc.skills[0].activeSelf);
        GameScene.Run(0.9f);
        Assert.False(cc.skills[0].activeSelf);
    }

    /// <summary>
    /// Naruto's skill 3, Sasuke's 2 and Kakashi's 1 dash to one enemy at a time, last in first.
    /// </summary>
    [Theory]
    [InlineData(0, 3)]
    [InlineData(2, 2)]
    [InlineData(3, 1)]
    public void DashesHitOneEnemyAtATime(int character, int skill)
    {
        CharacterController cc = Round.New(character);
        // Two spawns give an earlier and a later enemy, and both are touched in that order.
        Enemy first = Round.Spawn()[0], last = Round.Spawn()[0];
        cc.Action_Skill(skill);
        GameScene.Touch(cc.skills[skill - 1].transform, first);
        GameScene.Touch(cc.skills[skill - 1].transform, last);
        GameScene.Run(0.02f);
        // The enemy touched last is hit in the first frame.
        Assert.False(last);
        Assert.True(first);
        GameScene.Run(0.38f);
        // The other enemy is still alive at 0.4 seconds and is hit by 0.44 seconds.
        Assert.True(first);
        GameScene.Run(0.04f);
        Assert.False(first);
        // Only Naruto's dash counts fox shots: one for each of the two hits.
        Assert.Equal(character == 0 ? 2 : 0, CharacterController.foxShotNumber);
    }

    [Fact]
    public void KakashiSkill3HitsEveryFrameAndDetectorsForgetOnRestart()
    {
        CharacterController cc = Round.New(3);
        Enemy[] enemies = Enumerable.Range(0, 4).Select(i => Round.Spawn()[0]).ToArray();
        cc.Action_Skill(3);
        GameScene.Touch(cc.skills[2].transform, enemies[0]);
        GameScene.Touch(cc.skills[2].transform, enemies[1]);
        GameScene.Run(0.02f);
        // Skill 3 hits one enemy a frame, the last touched first.
        Assert.False(enemies[1]);
        GameScene.Run(0.02f);
        Assert.False(enemies[0]);

        // Entered during the last dash of skill 1, then forgotten when it is switched on again.
        GameScene.Run(5f);
        // The five seconds let skill 3 end and chakra refill before skill 1 is used.
        cc.Action_Skill(1);
        GameScene.Run(2.9f);
        GameScene.Touch(cc.skills[0].transform, enemies[2]);
        GameScene.Touch(cc.skills[0].transform, enemies[3]);
        GameScene.Run(0.2f);
        // Skill 1 ends between 2.9 and 3.1 seconds, before it reaches the enemies touched at 2.9.
        Assert.True(enemies[2]);
        // Chakra is refilled so that skill 1 can be switched on again.
        GameData._currentChakra = 200f;
        cc.Action_Skill(1);
        GameScene.Run(1f);
        Assert.True(enemies[2]);
    }

    [Fact]
    public void BlackHolePullsTheEnemysParticles()
    {
        CharacterController cc = Round.New(3);
        Enemy enemy = Round.Spawn()[0];
        // The reference is taken first, because the enemy is destroyed on touch and its particles
        // stay.
        ObjectToBlackHole particles = enemy.objectToBlackHole;
        cc.Action_Skill(2);
        GameScene.Touch(cc.skills[1].transform, enemy);
        Assert.False(enemy);
        Assert.True(particles.gameObject.activeInHierarchy);
        GameScene.Run(0.02f);
        // Each particle's velocity is twice its offset to the hole plus (2, -2.5); for a hole 1
        // unit to the right, x = 2 + 2 = 4.
        Vector3 pull = (cc.skills[1].transform.position - particles.transform.position) * 2 + new Vector3(2f, -2.5f);
        // Three slots, and every one must match, so the system has to hold at least three
        // particles.
        var all = new ParticleSystem.Particle[3];
        particles.currentParticleSystem.GetParticles(all);
        Assert.All(all, p => Assert.Equal(pull.x, p.velocity.x, 3));
        // r² + g² + b² = 1: each colour is a unit vector.
        Assert.All(all, p => Assert.Equal(1f, p.startColor.r * p.startColor.r + p.startColor.g * p.startColor.g + p.startColor.b * p.startColor.b, 3));

        // With the hole moved 5 units away, the particle system is gone one frame later.
        cc.skills[1].transform.position = particles.transform.position + new Vector3(5f, 0f);
        GameScene.Run(0.02f);
        Assert.False(particles.currentParticleSystem);
    }

    [Fact]
    public void SakuraThrowsAStarAtEachEnemy()
    {
        CharacterController cc = Round.New(1);
        Enemy enemy = Round.Spawn()[0];
        cc.Action_Skill(1);
        // Skill 1 creates exactly one shot panel.
        SakuraShotPanel panel = Object.FindObjectsOfType<SakuraShotPanel>().Single();
        GameScene.Touch(cc.skills[0].transform, enemy);
        SakuraSuriken star = Object.FindObjectsOfType<SakuraSuriken>().Single();
        // The thrown star is detached into world space.
        Assert.Null(star.transform.parent);
        // The force is the unit direction to the enemy times 0.1; with the enemy 3 units right and
        // 4 up, it is (0.06, 0.08).
        Vector3 toward = (enemy.transform.position - star.transform.position).normalized * 0.1f;
        Assert.Equal(toward.x, star._rigidbody2d.force.x, 3);
        Assert.Equal(toward.y, star._rigidbody2d.force.y, 3);

        GameScene.Run(0.06f);
        // After 0.06 seconds the panel has turned 3 degrees and grown to 1.03, and it is below
        // that again by 0.2 seconds.
        Assert.Equal(3f, panel.transform.rotation.eulerAngles.z, 3);
        Assert.Equal(1.03f, panel.transform.localScale.x, 3);
        GameScene.Run(0.14f);
        Assert.True(panel.transform.localScale.x < 1.03f);
        Assert.NotEqual(0f, star.transform.rotation.eulerAngles.z);

        GameScene.Hit(star, enemy);
        // The hit switches the enemy's collider off, destroys both the enemy and the star, and
        // counts one kill.
        Assert.False(enemy.GetComponent<BoxCollider2D>().enabled);
        Assert.False(enemy);
        Assert.False(star);
        Assert.Equal(1, GameData.killed);
    }
}
