/*
 * Static wrappers over PlayerPrefs for maximum health, coins and purchase flags. The health and
 * coin setters save at once and broadcast a change message.
 */
using UnityEngine;
using Util;

public static class GameSettings {

    private static int m_maxHealth = 0;
    public static int MaxHealth {
        get {
            // Zero means the value has not been loaded yet. The default of 5 is written back, so
            // the key exists afterwards.
            if (m_maxHealth == 0) {
                m_maxHealth = PlayerPrefs.GetInt("Maximum Health", 5);
                PlayerPrefs.SetInt("Maximum Health", m_maxHealth);
            }
            
            return m_maxHealth;
        }

        set {
            m_maxHealth = value;
            PlayerPrefs.SetInt("Maximum Health", value);
            PlayerPrefs.Save();

            Unity.BroadcastAll("OnMaxHealthChanged");
        }
    }

    public static readonly int MaxMaxHealth = 15;
    public static readonly int ScoreMultiplier = 10;

    public static void Reset() {
        MaxHealth = 5;
    }

    public static int Coins {
        get {
            // The default used when no value is stored depends on the MBuildParams.unlock flag.
            return PlayerPrefs.GetInt("Coins", MBuildParams.unlock ? 7357 : 0);
        }

        set {
            PlayerPrefs.SetInt("Coins", value);
            PlayerPrefs.Save();
            Unity.BroadcastAll("OnCoinsChanged");
        }
    }

    public static bool IsPurchased<T>(T item) {
        string key = GetKey(item);
        return PlayerPrefs.GetInt(key, 0) != 0;
    }

    public static void SetPurchased<T>(T item, bool purchased = true) {
        string key = GetKey(item);
        // Unlike the other setters, this one does not call PlayerPrefs.Save.
        PlayerPrefs.SetInt(key, purchased ? 1 : 0);
    }

    private static string GetKey<T>(T item) {
        string typeName = typeof(T).FullName;
        string itemName = item.ToString();
        // Joins the type's full name and the item's text with '#'. Items of one type with the same
        // ToString share a flag.
        string key = string.Format("{0}#{1}", typeName, itemName);
        return key;
    }
}
