using UnityEngine;

/// <summary>
/// Keeps the desktop test device id in PlayerPrefs so it stays the same between runs.
/// </summary>
public class PlayerPrefsHelper : Singleton<PlayerPrefsHelper>
{
    private const string DeviceTestUDIDKey = "DeviceTestUDID";

    public string GetDeviceTestUDID()
    {
        return PlayerPrefs.GetString(DeviceTestUDIDKey, "");
    }

    public void SetDeviceTestUDID(string udid)
    {
        PlayerPrefs.SetString(DeviceTestUDIDKey, udid);
        PlayerPrefs.Save();
    }
}
