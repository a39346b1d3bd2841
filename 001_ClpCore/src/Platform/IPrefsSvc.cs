namespace ClpCore.Platform
{
    /// <summary>
    /// Key-value preferences kept by the platform.
    /// </summary>
    public interface IPrefsSvc
    {
        bool GetBoolPref(string key);
        void SetBoolPref(string key, bool value);
        int GetIntPref(string key);
        void SetIntPref(string key, int value);
        void SynchronizePrefs();
    }
}
