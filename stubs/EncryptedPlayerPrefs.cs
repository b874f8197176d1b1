// Replacement for the EncryptedPlayerPrefs plug-in, which no registry serves. A value is kept in
// PlayerPrefs beside a check value computed from the value and the keys; GetInt refuses a value
// whose check does not match (one edited by hand) and returns the default.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
    public static string[] keys;

    static string Check(string key, int value)
    {
        byte[] data = Encoding.UTF8.GetBytes(string.Join("|", keys) + "|" + key + "|" + value);
        return Convert.ToHexString(SHA256.HashData(data));
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.SetString(key + "_check", Check(key, value));
    }

    public static int GetInt(string key, int defaultValue)
    {
        int value = PlayerPrefs.GetInt(key, defaultValue);
        if (!PlayerPrefs.HasKey(key) || PlayerPrefs.GetString(key + "_check") != Check(key, value))
        {
            return defaultValue;
        }
        return value;
    }
}
