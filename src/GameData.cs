/*
 * Keeps each run's state in static fields that other scripts read and change: money, score, kills,
 * HP and chakra. It also drives the HUD from those fields. Awake resets the counters and caches
 * five tagged enemy attack sound sources. It then takes HP, chakra and the restore rate from the
 * selected character, and starts a 0.1 s regeneration tick. Update refreshes the texts and fill
 * bars every frame. Once HP reaches zero, Update kills the character, disables worldShifter and
 * schedules _Lose, which saves the kill record and shows the lose canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public enum CurrentScene
{
    Shrub,
    Canyon,
    Bridge
}

public class GameData : MonoBehaviour
{
    public static AudioSource enemy4AttackSound = null, enemy5AttackSound, enemy6AttackSound, enemy7AttackSound, enemy8AttackSound;
    public static int money, scored, killed;
    public static bool isLose;
    [HideInInspector] public static CurrentScene currentScene = CurrentScene.Shrub;
    public static float _maxHP, _currentHP, _maxChakra, _currentChakra;
    [HideInInspector]
    public float _restore;
    public Image imageLives, imageChakra;
    public Text textScored, textScored2, textKilled, textRecord, textMoney, textLives, textChakra;
    public Menu menu;
    public GameObject worldShifter, canvasLoose;
    public CharacterController[] cc;
    /// <summary>
    /// _isKilled latches the death handling in Update; _isIncremented stops _Lose from bumping the
    /// rating counter twice.
    /// </summary>
    bool _isIncremented, _isKilled;
    public GameObject canvasRating;

    void Awake()
    {
        money = 0;
        scored = 0;
        killed = 0;
        isLose = false;

        // Each of these tags must be on an object in the scene when Awake runs.
        enemy4AttackSound = GameObject.FindWithTag("Enemy4AttackSound").GetComponent<AudioSource>();
        enemy5AttackSound = GameObject.FindWithTag("Enemy5AttackSound").GetComponent<AudioSource>();
        enemy6AttackSound = GameObject.FindWithTag("Enemy6AttackSound").GetComponent<AudioSource>();
        enemy7AttackSound = GameObject.FindWithTag("Enemy7AttackSound").GetComponent<AudioSource>();
        enemy8AttackSound = GameObject.FindWithTag("Enemy8AttackSound").GetComponent<AudioSource>();

        // DataSaver.SelectedCharacter indexes both menu._characters and cc, so the two arrays must
        // list characters in the same order.
        _maxHP = menu._characters[DataSaver.SelectedCharacter].HP;
        _currentHP = _maxHP;

        _maxChakra = menu._characters[DataSaver.SelectedCharacter].ChakraVolume;
        _currentChakra = _maxChakra;

        _restore = menu._characters[DataSaver.SelectedCharacter].ChakraSpeed;

		// The tick is found by method name, so renaming _RestoreChakra stops it silently.
		InvokeRepeating("_RestoreChakra", 1.0f, 0.1f);
    }

    void Update()
    {
        // Money is refreshed before the loss check, so it keeps updating after a loss.
        textMoney.text = string.Empty + money;
        if (isLose)
            return;

        // Update keeps running until _Lose sets isLose 1.5s later, so defeat is handled only once.
        if (_currentHP <= 0 && !_isKilled)
        {
            _isKilled = true;
            cc[DataSaver.SelectedCharacter].API_Killed();
            worldShifter.SetActive(false);
            Invoke("_Lose", 1.5f);
        }

        textScored.text = string.Empty + scored;

        imageLives.fillAmount = _currentHP / _maxHP;
        imageChakra.fillAmount = _currentChakra / _maxChakra;

        textScored2.text = scored + string.Empty;
        textKilled.text = killed + string.Empty;
    }

    void _Lose()
    {
        isLose = true;

        // The record tracks the highest kill count, not the score.
        if (killed > DataSaver.Record)
            DataSaver.Record = killed;

        textRecord.text = DataSaver.Record + string.Empty;

        if (!_isIncremented)
        {
            _isIncremented = true;

            // Losses are counted up to a cap of 100, and the rating canvas opens only on the loss
            // that brings the count to 11.
            if (DataSaver.LastRatingShow < 100)
                DataSaver.LastRatingShow += 1;

            if (DataSaver.LastRatingShow == 11)
                canvasRating.SetActive(true);
        }

        canvasLoose.SetActive(true);
    }

    void _RestoreChakra()
    {
        // Regeneration stops at death, so HP can't climb back above zero.
        if (_currentHP <= 0)
            return;

        if (_currentHP < _maxHP)
        {
            // With _restore of 3, HP gains 0.02 and chakra 0.2 per tick. Either value can
            // overshoot its maximum for one tick before the else branch clamps it.
            _currentHP += _restore/150;
        }
        else
        {
            _currentHP = _maxHP;
        }

        if (_currentChakra < _maxChakra)
        {
            _currentChakra += _restore / 15;
        }
        else
        {
            _currentChakra = _maxChakra;
        }

        // The cast truncates, so 49.9 shows as 49/100.
        textLives.text = (int)_currentHP + "/" + _maxHP;
        textChakra.text = (int)_currentChakra + "/" + _maxChakra;
    }
}
