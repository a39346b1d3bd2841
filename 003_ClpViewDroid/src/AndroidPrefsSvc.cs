/*
 * Stores boolean and integer preferences in the app's default shared preferences. Reads go
 * straight to storage. SetBoolPref, SetIntPref and ClearPref only stage changes in one editor, and
 * the changes reach storage when SynchronizePrefs commits them. A missing key reads as false or 0,
 * so a stored false or 0 cannot be told apart from an absent key.
 */
using Android.App;
using Android.Content;
using Android.Preferences;
using ClpCore.Platform;


namespace ClpView.Droid
{
	public class AndroidPrefsSvc : IPrefsSvc
	{

		public AndroidPrefsSvc ()
		{
			SharedPreferences = PreferenceManager.GetDefaultSharedPreferences (Application.Context);
			SharedPreferencesEditor = SharedPreferences.Edit ();
		}

		private static ISharedPreferences SharedPreferences { get; set; }

		private static ISharedPreferencesEditor SharedPreferencesEditor { get; set; }

		private readonly object locker = new object ();

		public bool GetBoolPref (string key)
		{
			lock (locker) {
				return SharedPreferences.GetBoolean (key, false);
			}
		}

		public void SetBoolPref (string key, bool value)
		{
			lock (locker) {
				SharedPreferencesEditor.PutBoolean (key, value);
			}
		}

		public int GetIntPref (string key)
		{
			lock (locker) {
				return SharedPreferences.GetInt (key, 0);
			}
		}

		public void SetIntPref (string key, int value)
		{
			lock (locker) {
				SharedPreferencesEditor.PutInt (key, value);
			}
		}

		public void ClearPref (string key)
		{
			lock (locker) {
				SharedPreferencesEditor.Remove (key);
			}
		}

		public void SynchronizePrefs ()
		{
			lock (locker) {
				// Commit writes every staged change together. Until then the Get methods return
				// the stored values, not the staged ones.
				SharedPreferencesEditor.Commit ();
			}
		}
	}
}
