/*
 * Thin wrapper over Unity PlayerPrefs integer storage; a missing key reads as 0.
 */
using UnityEngine;

namespace Arithmagic
{
    public class PlayerPrefsService : IPlayerPrefsService
    {
        public int GetInt(string key)
        {
            return PlayerPrefs.GetInt(key);
        }

        public void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }
    }
}
