/*
 * Confirmation dialog for restoring the sample projects. OK calls OnRestoreSamplesClicked on the
 * chooser view model passed in, and Cancel only closes the dialog.
 */
using Android.App;
using Android.Content;
using Java.Lang;
using ClpViewModel.ProjectChooser;


namespace ClpView.Droid
{
	public class RestoreSamplesFragment : DialogFragment
	{
		private ProjectChooserVM _vm;

		public RestoreSamplesFragment (ProjectChooserVM vm)
		{
			_vm = vm;
		}

		public override Dialog OnCreateDialog (Android.OS.Bundle savedInstanceState)
		{
			var builder = new AlertDialog.Builder (Activity)
				.SetTitle (Resource.String.RestoreSamplesPromptTitle)
				.SetMessage (Resource.String.RestoreSamplesPromptMessage)
			// http://developer.android.com/reference/android/R.string.html
				.SetPositiveButton (Android.Resource.String.Ok, ((s, e) => {
				this._vm.OnRestoreSamplesClicked ();
			}))
				.SetNeutralButton (Android.Resource.String.Cancel, ((s, e) => {
			}));

			// AlertDialog closes itself after either button handler runs, so neither handler
			// dismisses it.
			return builder.Create ();
		}
	}
}
