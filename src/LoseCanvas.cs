/*
 * Handles the end-of-run buttons: banking the run's money, doubled after a rewarded video if the
 * player wants, and restarting. Action_YesTwise registers _YesTwise as the video callback and
 * shows noInternetCanvas if the video can't play. Both money paths add GameData.money to
 * DataSaver.Money and swap twiseCanvas for loseCanvas.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoseCanvas : MonoBehaviour {
	public Menu menu;
    public GameObject twiseCanvas, loseCanvas, noInternetCanvas;
    public Text textMoney;

    public void Action_YesTwise()
    {
        AdsController.Instance().onVideoFinished = _YesTwise;
        if (!AdsController.Instance().TryToShowVideoBanner())
        {
            noInternetCanvas.SetActive(true);
        }
    }

    void _YesTwise()
    {
        // For example, 40 earned becomes 80, and all 80 is banked.
        GameData.money *= 2;
        DataSaver.Money += GameData.money;
        textMoney.text = GameData.money + string.Empty;
        twiseCanvas.SetActive(false);
        loseCanvas.SetActive(true);
    }

    public void Action_CloseInternetConnection()
    {
        noInternetCanvas.SetActive(false);
    }

    public void Action_NoTwise()
    {
        DataSaver.Money += GameData.money;
        textMoney.text = GameData.money + string.Empty;
        twiseCanvas.SetActive(false);
        loseCanvas.SetActive(true);
    }

    public void Action_Home()
    {
        AdsController.Instance().TryToShowLargeBanner();
        GameData.money = 0;
        GameData.scored = 0;
        GameData.killed = 0;
        GameData.isLose = false;

        // Static fields survive LoadScene, so they are reset here before reloading.
        GameData._maxHP = menu._characters[DataSaver.SelectedCharacter].HP;
        GameData._currentHP = GameData._maxHP;

        GameData._maxChakra = menu._characters[DataSaver.SelectedCharacter].ChakraVolume;
        GameData._currentChakra = GameData._maxChakra;
        StaticReseter.ResetAll();
        SceneManager.LoadScene("Game");
    }
}
