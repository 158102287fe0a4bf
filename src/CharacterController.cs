using UnityEngine;

/// <summary>
/// The player's character: jump, damage, death and the three skill buttons.
/// </summary>
public class CharacterController : MonoBehaviour
{
    /// <summary>
    /// Fox dashes in this run; StaticReseter resets it.
    /// </summary>
    public static int foxShotNumber;
    public bool isJump;
    public float jumpForce = 300f;
    public Rigidbody2D rigidbody2d;
    public Animator animator;
    public LiveBar liveBar;

    /// <summary>
    /// Skill objects, chakra costs and times, by skill number minus one.
    /// </summary>
    public GameObject[] skills;
    public float[] skillCosts, skillTimes;
    public bool isNarutoSkill3Execution, isSasukeSkill2Execution, isKakashiSkill1Execution, isKakashiSkill3Execution;
    public bool isFoxTeleport, isFoxBackTeleport, isSasukeSkill2Teleport, isSasukeSkill2BackTeleport, isKakashiSkill1Teleport, isKakashiSkill1BackTeleport;
    private int _skill;

    public void Action_Jump()
    {
        // Only from the ground; TopCollider clears isJump on landing.
        if (isJump)
            return;
        isJump = true;
        rigidbody2d.AddForce(new Vector2(0f, jumpForce));
    }

    public void API_Attacked(float damage)
    {
        GameData._currentHP -= damage;
        liveBar.API_MakeBig();
    }

    public void API_Killed()
    {
        animator.SetBool("IsDead", true);
    }

    /// <summary>
    /// Refused while another skill runs or without the chakra it costs.
    /// </summary>
    public void Action_Skill(int number)
    {
        if (_skill != 0 || GameData._currentChakra < skillCosts[number - 1])
            return;
        _skill = number;
        GameData._currentChakra -= skillCosts[number - 1];
        Katon katon = skills[number - 1].GetComponent<Katon>();
        if (katon)
            katon.API_SwtchOn();
        else
            skills[number - 1].SetActive(true);
        _SetExecution(true);
        Invoke("_FinishSkill", skillTimes[number - 1]);
    }

    private void _FinishSkill()
    {
        Katon katon = skills[_skill - 1].GetComponent<Katon>();
        if (katon)
            katon.API_Finish();
        else
            skills[_skill - 1].SetActive(false);
        _SetExecution(false);
        _skill = 0;
    }

    /// <summary>
    /// Sets or clears the flag FoxDetector reads for the running skill.
    /// </summary>
    private void _SetExecution(bool value)
    {
        int character = DataSaver.SelectedCharacter;
        isNarutoSkill3Execution = value && character == 0 && _skill == 3;
        isSasukeSkill2Execution = value && character == 2 && _skill == 2;
        isKakashiSkill1Execution = value && character == 3 && _skill == 1;
        isKakashiSkill3Execution = value && character == 3 && _skill == 3;
    }

    public void API_FoxTeleport()
    {
        foxShotNumber += 1;
        isFoxTeleport = true;
        Invoke("_BackTeleport", 0.2f);
    }

    public void API_SasukeTeleport()
    {
        isSasukeSkill2Teleport = true;
        Invoke("_BackTeleport", 0.2f);
    }

    public void API_KakashiTeleport()
    {
        isKakashiSkill1Teleport = true;
        Invoke("_BackTeleport", 0.2f);
    }

    /// <summary>
    /// 0.2 seconds to the enemy, then 0.2 seconds back.
    /// </summary>
    private void _BackTeleport()
    {
        isFoxBackTeleport = isFoxTeleport;
        isSasukeSkill2BackTeleport = isSasukeSkill2Teleport;
        isKakashiSkill1BackTeleport = isKakashiSkill1Teleport;
        isFoxTeleport = isSasukeSkill2Teleport = isKakashiSkill1Teleport = false;
        Invoke("_EndTeleport", 0.2f);
    }

    private void _EndTeleport()
    {
        isFoxBackTeleport = isSasukeSkill2BackTeleport = isKakashiSkill1BackTeleport = false;
    }
}
