using System.Collections.Generic;
using System.Reflection;
using ClpCore.Platform;

namespace ClpTests
{
    /// <summary>
    /// Test helper: a view for any of the view models' void-only view interfaces, recording the
    /// names of the methods called on it.
    /// </summary>
    public class RecordingView : DispatchProxy
    {
        public readonly List<string> Calls = new List<string>();

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            Calls.Add(targetMethod.Name);
            return null;
        }

        public static T Create<T>() where T : class { return DispatchProxy.Create<T, RecordingView>(); }
    }

    /// <summary>
    /// Test helper: platform prefs kept in memory.
    /// </summary>
    class MemoryPrefsSvc : IPrefsSvc
    {
        readonly Dictionary<string, int> _values = new Dictionary<string, int>();

        public bool GetBoolPref(string key) { return GetIntPref(key) != 0; }
        public void SetBoolPref(string key, bool value) { SetIntPref(key, value ? 1 : 0); }
        public int GetIntPref(string key) { int v; _values.TryGetValue(key, out v); return v; }
        public void SetIntPref(string key, int value) { _values[key] = value; }
        public void SynchronizePrefs() { }
    }
}
