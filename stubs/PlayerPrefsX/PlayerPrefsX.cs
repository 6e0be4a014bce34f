// Stand-in for PlayerPrefsX (the ArrayPrefs2 script of the Unify community wiki): arrays and bools kept in PlayerPrefs.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
    }

    public static int[] GetIntArray(string key)
    {
        string saved = PlayerPrefs.GetString(key, "");
        return saved == "" ? new int[0] : saved.Split(',').Select(int.Parse).ToArray();
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static bool GetBool(string key)
    {
        return PlayerPrefs.GetInt(key, 0) == 1;
    }
}
