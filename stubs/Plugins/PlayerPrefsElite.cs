// Stand-in for the PlayerPrefsElite plug-in: its own store beside PlayerPrefs, kept in the same
// file under its own keys, so that a key written in one is not read from the other.
using UnityEngine;

public static class PlayerPrefsElite
{
    const string Store = "PlayerPrefsElite.";

    public static int GetInt(string key) => PlayerPrefs.GetInt(Store + key);

    public static void SetInt(string key, int value) => PlayerPrefs.SetInt(Store + key, value);

    public static void DeleteKey(string key) => PlayerPrefs.DeleteKey(Store + key);
}
