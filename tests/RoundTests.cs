/*
 * Round-level rules are tested through the Round helpers and GameScene. Each test starts from
 * Round.New, which clears PlayerPrefs and every static, then advances play time with GameScene.Run
 * and reads the HUD, the canvases and the statics. Action_Home reloads the scene. A reference
 * taken before the reload then reads false when it was destroyed, and true when the object was
 * kept, which is how the last two tests tell the two kinds of object apart.
 */
using UnityEngine;
using Xunit;

public class RoundTests
{
    [Fact]
    public void RoundStartTakesTheSelectedCharacter()
    {
        GameData.killed = 5;
        Round.New(1);
        GameScene.Run(1.1f);
        // Character 1 starts with 80 lives and 150 chakra; the text is current over maximum.
        Assert.Equal("80/80", GameScene.gameData.textLives.text);
        Assert.Equal("150/150", GameScene.gameData.textChakra.text);
        Assert.Equal(0, GameData.killed);
        // The static must point to the AudioSource found by tag in the newly built scene.
        Assert.Same(GameObject.FindWithTag("Enemy8AttackSound").GetComponent<AudioSource>(), GameData.enemy8AttackSound);

        // A second Round.New in the same test replaces the first round, here with character 3.
        Round.New(3);
        GameScene.Run(1.1f);
        Assert.Equal("120/120", GameScene.gameData.textLives.text);
        Assert.Equal("200/200", GameScene.gameData.textChakra.text);
    }

    [Fact]
    public void HudFollowsTheStaticsAndRegenStopsAtMax()
    {
        Round.New(0);
        GameScene.Run(1.05f);
        GameData.money = 7;
        GameData.scored = 30;
        GameData.killed = 2;
        GameData._currentHP = 50f;
        GameData._currentChakra = 40f;
        GameScene.Run(0.02f);
        Assert.Equal("7", GameScene.gameData.textMoney.text);
        Assert.Equal("30", GameScene.gameData.textScored.text);
        Assert.Equal("2", GameScene.gameData.textKilled.text);
        // Each fill is current over maximum: Naruto's maximum is 100 for both, so 50/100 = 0.5 and
        // 40/100 = 0.4.
        Assert.Equal(0.5f, GameScene.gameData.imageLives.fillAmount);
        Assert.Equal(0.4f, GameScene.gameData.imageChakra.fillAmount);

        // Naruto's regen 15: 0.1 HP and 1 chakra a tick, ten ticks a second.
        GameScene.Run(1f);
        // Ten ticks of 0.1 take 50 to 51, and ten ticks of 1 take 40 to 50; the ranges leave room
        // for frame timing.
        Assert.InRange(GameData._currentHP, 50.95f, 51.05f);
        Assert.InRange(GameData._currentChakra, 49.5f, 50.5f);
        // Three more ticks would give 102.5, so an exact 100 shows that regen stops at the
        // maximum.
        GameData._currentChakra = 99.5f;
        GameScene.Run(0.3f);
        Assert.Equal(100f, GameData._currentChakra);
    }

    [Fact]
    public void DefeatOpensTheLoseCanvasAndSavesTheRecord()
    {
        CharacterController cc = Round.New(0);
        cc.API_Attacked(30f);
        // Naruto's 100 HP less 30 is 70.
        Assert.Equal(70f, GameData._currentHP);
        // The hit doubles the live bar's x scale, and by 1.1 seconds later it is back to 1.
        Assert.Equal(2f, GameScene.liveBar.transform.localScale.x);
        GameScene.Run(1.1f);
        Assert.Equal(1f, GameScene.liveBar.transform.localScale.x);

        GameData.killed = 3;
        // 100 damage is more than the 70 HP left.
        cc.API_Attacked(100f);
        GameScene.Run(1.4f);
        Assert.True(cc.animator.GetBool("IsDead"));
        Assert.False(GameScene.worldShifter.gameObject.activeSelf);
        // At 1.4 seconds the character is dead and the world has stopped, but the lose canvas is
        // not yet shown; it opens between 1.4 and 1.6 seconds, which is why Round.Lose runs 1.6
        // seconds.
        Assert.False(GameScene.gameData.canvasLoose.activeSelf);
        GameScene.Run(0.2f);
        Assert.True(GameScene.gameData.canvasLoose.activeSelf);
        // The record takes the kill count 3.
        Assert.Equal(3, DataSaver.Record);
        Assert.Equal("3", GameScene.gameData.textRecord.text);

        // A lower score keeps the record.
        GameScene.loseCanvas.Action_Home();
        // Set after Action_Home, so the lower count 1 is what the next defeat compares with the
        // record 3.
        GameData.killed = 1;
        Round.Lose();
        Assert.Equal(3, DataSaver.Record);
    }

    [Fact]
    public void RatingOpensOnTheEleventhLossOnly()
    {
        Round.New(0);
        // Starting from 9 makes the loop's three defeats the 10th, 11th and 12th, as the loop
        // variable names them.
        DataSaver.LastRatingShow = 9;
        for (int loss = 10; loss <= 12; loss++)
        {
            Round.Lose();
            Assert.Equal(loss == 11, GameScene.gameData.canvasRating.activeSelf);
            // Going home between defeats lets each Round.Lose run in a freshly built round.
            GameScene.loseCanvas.Action_Home();
        }
    }

    [Fact]
    public void LoseScreenBanksDoublesAndGoesHome()
    {
        Round.New(0);
        Round.Lose();
        GameData.money = 5;
        // Declining the double banks the 5 as it is; the lose panel stays open and the double
        // panel closes.
        GameScene.loseCanvas.Action_NoTwise();
        Assert.Equal(5, DataSaver.Money);
        Assert.True(GameScene.loseCanvas.loseCanvas.activeSelf);
        Assert.False(GameScene.loseCanvas.twiseCanvas.activeSelf);

        GameScene.loseCanvas.Action_Home();
        Round.Lose();
        GameData.money = 5;
        AdsController.Instance().isConnected = false;
        // With no connection, the double only opens the no-internet panel, and nothing is banked.
        GameScene.loseCanvas.Action_YesTwise();
        Assert.True(GameScene.loseCanvas.noInternetCanvas.activeSelf);
        Assert.Equal(5, DataSaver.Money);
        GameScene.loseCanvas.Action_CloseInternetConnection();
        Assert.False(GameScene.loseCanvas.noInternetCanvas.activeSelf);
        AdsController.Instance().isConnected = true;
        GameScene.loseCanvas.Action_YesTwise();
        // The double banks twice the money: 5 + 2 × 5 = 15, and the panel shows the 10 earned.
        Assert.Equal(15, DataSaver.Money);
        Assert.Equal("10", GameScene.loseCanvas.textMoney.text);

        int ads = AdsController.Instance().largeBanners;
        GameData oldGameData = GameScene.gameData;
        CharacterController.foxShotNumber = 4;
        // Going home shows one large banner, resets the money and foxShotNumber statics and
        // rebuilds the scene, so the old GameData reads as destroyed while the bank keeps 15.
        GameScene.loseCanvas.Action_Home();
        Assert.Equal(ads + 1, AdsController.Instance().largeBanners);
        Assert.Equal(0, GameData.money);
        Assert.Equal(0, CharacterController.foxShotNumber);
        Assert.False(oldGameData);
        Assert.False(GameScene.gameData.canvasLoose.activeSelf);
        Assert.Equal(15, DataSaver.Money);
    }

    [Fact]
    public void SettingsStayAcrossTheReload()
    {
        Round.New(2);
        Settings settings = GameScene.settings;
        Menu menu = GameScene.menu;
        Round.Lose();
        GameScene.loseCanvas.Action_Home();
        // The settings object outlives the reload, while the menu is destroyed and replaced by a
        // new one.
        Assert.True(settings);
        Assert.False(menu);
        Assert.True(GameScene.menu);
    }
}
