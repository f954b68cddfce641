/*
 * Stores a bool in PlayerPrefs as an int, with 1 for true and 0 for false.
 */
using UnityEngine;

public sealed class SerializedPrefsBool : SerializedPrefsValue<bool>
{
    public SerializedPrefsBool(string prefsName, bool defaultValue) :
        base(prefsName, defaultValue) 
    { }

    protected override bool GetValue()
    {
        // Any nonzero stored int reads as true.
        return PlayerPrefs.GetInt(_prefsName, _defaultValue ? (1) : (0)) == 0 ? false : true;
    }

    protected override void SetValue(bool value)
    {
        PlayerPrefs.SetInt(_prefsName, value ? (1) : (0));
    }
}
