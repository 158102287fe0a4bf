using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A character's health, energy volume and energy regen speed.
/// </summary>
[Serializable]
public class Character
{
    public float HP, ChakraVolume, ChakraSpeed;
}

public class Menu : MonoBehaviour
{
    /// <summary>
    /// 0 Naruto, 1 Sakura, 2 Sasuke, 3 Kakashi.
    /// </summary>
    public Character[] _characters;

    public void Action_SelectCharacter(int number)
    {
        DataSaver.SelectedCharacter = number;
        SceneManager.LoadScene("Game");
    }
}
