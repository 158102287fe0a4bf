/*
 * Each property reads and writes one PlayerPrefs int under its own key, with no default given, so
 * an unwritten key reads as PlayerPrefs' missing-key value, 0 in Unity. Menu writes
 * SelectedCharacter, which CharacterController and Program read.
 */
using UnityEngine;

/// <summary>
/// Values kept between runs, in PlayerPrefs.
/// </summary>
public static class DataSaver
{
    public static int SelectedCharacter
    {
        get { return PlayerPrefs.GetInt("SelectedCharacter"); }
        set { PlayerPrefs.SetInt("SelectedCharacter", value); }
    }

    public static int Record
    {
        get { return PlayerPrefs.GetInt("Record"); }
        set { PlayerPrefs.SetInt("Record", value); }
    }

    public static int Money
    {
        get { return PlayerPrefs.GetInt("Money"); }
        set { PlayerPrefs.SetInt("Money", value); }
    }

    public static int LastRatingShow
    {
        get { return PlayerPrefs.GetInt("LastRatingShow"); }
        set { PlayerPrefs.SetInt("LastRatingShow", value); }
    }
}
