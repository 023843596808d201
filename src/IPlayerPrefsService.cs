/*
 * Integer read and write under a string key, in the shape of player preferences.
 */
namespace Arithmagic
{
    public interface IPlayerPrefsService
    {
        int GetInt(string key);

        void SetInt(string key, int value);
    }
}
