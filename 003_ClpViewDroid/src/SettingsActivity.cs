using Android.App;

namespace ClpView.Droid
{
	/// <summary>The settings screen that RootTabsActivity's settings menu item starts. Its controls come with the settings screen's work.</summary>
	[Activity (Label = "@string/menu_settings")]
	public class SettingsActivity : Activity
	{
	}
}
