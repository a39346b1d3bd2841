using Android.App;
using Android.OS;

namespace ClpView.Droid
{
	/// <summary>
	/// Hosts ProjectChooserFragment. The splash screen and the root tabs start it; a file opened
	/// with the app comes to it as its intent's data, which the fragment reads.
	/// </summary>
	[Activity (Label = "@string/app_name")]
	public class ProjectChooserActivity : Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.Main);
			FragmentManager.BeginTransaction ().Add (Resource.Id.mainFragmentContainer, new ProjectChooserFragment ()).Commit ();
		}
	}
}
