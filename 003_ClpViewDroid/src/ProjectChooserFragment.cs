using System.Linq;
using Android.App;
using Android.Database;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using ClpCore.Platform;
using ClpViewModel.ProjectChooser;


namespace ClpView.Droid
{
	// http://developer.android.com/reference/android/app/Fragment.html
	// http://stackoverflow.com/questions/4251422/android-can-list-items-have-checkbox-for-multi-select-functionality
	public class ProjectChooserFragment : Fragment, IProjectChooserView, AbsListView.IMultiChoiceModeListener
	{
		private ProjectChooserVM _vm;
		/// <summary>
		/// Date and name toggles act as a radio pair: exactly one is checked, and only the
		/// unchecked one is enabled.
		/// </summary>
		private ToggleButton _toggleDate, _toggleName;
		private ImageButton _btnReloadSamples;

		ListView _lvProjects;
		ProjectsListAdapter _projectsAdapter;

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			// http://developer.android.com/reference/android/app/Fragment.html#setRetainInstance%28boolean%29
			// retain this fragment when activity is recreated (e.g. from screen rotation)
			RetainInstance = true;
			_vm = IocHelper.Resolve ().GetProjectChooserVM ();

			// Create your application here
			_projectsAdapter = new ProjectsListAdapter (this, _vm);

			SetHasOptionsMenu (true);
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// it's already created in onCreate
			base.OnCreateView (inflater, container, savedInstanceState);
			View view = inflater.Inflate (Resource.Layout.ProjectChooser, container, false);

			// Find sort options
			_toggleDate = view.FindViewById<ToggleButton> (Resource.Id.toggle_Date);
			_toggleName = view.FindViewById<ToggleButton> (Resource.Id.toggle_Name);
			_btnReloadSamples = view.FindViewById<ImageButton> (Resource.Id.reloadSamplesBtn);

			// Find project ListView
			_lvProjects = view.FindViewById<ListView> (Resource.Id.lv_projects);
			_lvProjects.Adapter = _projectsAdapter;

			// Set multi-select
			_lvProjects.ChoiceMode = ChoiceMode.MultipleModal;	// http://developer.android.com/reference/android/widget/AbsListView.html#CHOICE_MODE_MULTIPLE_MODAL
			// Taps open a project; a long press enters multi-select mode instead.
			_lvProjects.ItemClick += ((sender, e) => OnProjectClick (e));

			// http://developer.android.com/reference/android/widget/AbsListView.html#setMultiChoiceModeListener%28android.widget.AbsListView.MultiChoiceModeListener%29
			_lvProjects.SetMultiChoiceModeListener (this);

			var isSortByDate = _vm.IsSortByDate;

			SetSortBtnState (isSortByDate);

			_toggleDate.Click += ((sender, e) => OnSort (true));
			_toggleName.Click += ((sender, e) => OnSort (false));

			// Reload samples button
			_btnReloadSamples.Click += ((sender, e) => OnClickReloadSamples ());

			return view;
		}

		// http://stackoverflow.com/questions/24869324/how-to-get-attachment-file-content-from-intentaction-view-in-my-app
		static string GetAttachmentName (ContentResolver resolver, Android.Net.Uri uri)
		{
			try {
				using (ICursor cursor = resolver.Query (uri, new string[]{"_display_name"}, null, null, null)) {
					cursor.MoveToFirst ();
					var index = cursor.GetColumnIndex ("_display_name");
					if (index >= 0) {
						string name = cursor.GetString (index);
						cursor.Close ();
						return name;
					}
				}
			} catch (Exception) {
			}
			return string.Empty;
		}

		public override void OnStart ()
		{
			base.OnStart ();

			// So we can have a list item selected, we have to pass ViewDidLoadAsync nulls all the time
			string attachmentName = null;
			Stream inStream = null;

			// If the app was launched externally, process any external data item
			if (Activity.Intent != null && Activity.Intent.Data != null) {
				// A file URI usually carries the real name in its path; content URIs often do not,
				// hence the fallback below.
				attachmentName = Activity.Intent.Data.Path;

				if (!attachmentName.EndsWith (AndroidFileSvc.ICXP)) {
					// We didn't get the filename - try again

					// Get it from the method above that works correctly for our locationu
					attachmentName = GetAttachmentName (this.Activity.ContentResolver, Activity.Intent.Data);
				}

				// Without an .icxp name the stream is ignored, and the empty string tells the view
				// model not to import it.
				if (!attachmentName.EndsWith (AndroidFileSvc.ICXP)) {
					// We get called back some times with the stream BUT jumping
					// through hoops to get a filename if we don't have one.
					// ASSUMPTION - We can just ignore these
					// Set to empty string to flag we should not reload the data from the stream.
					attachmentName = string.Empty;
				}

				Stream stream = null;
				try {
					stream = this.Activity.ContentResolver.OpenInputStream (Activity.Intent.Data);
				} catch (Exception) {
					// Nothing we can do about it
					// We don't want to throw an exception in the case of a system temporary file issue.
					// The user can just try again
				}

				// Note that this may be null in the case we want to restore a view that was unloaded
				inStream = stream;

				// null, as opposed to empty, means there was no external item at all.
				if (inStream == null) {
					attachmentName = null;
				}
			}

			// Pass in info from the external data item, if any
			_vm.ViewDidLoad (this, attachmentName, inStream);
		}

		public override void OnResume ()
		{
			base.OnResume ();

			_vm.ViewWillAppear (this);

			// Regenerate it if we got here from the project revision screen
			_projectsAdapter.NotifyDataSetChanged ();

			// Activate the timer for updating project summary info
			_vm.ViewDidAppear ();
		}

		public override void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu (menu, inflater);
			Activity.MenuInflater.Inflate (Resource.Menu.projectchooser, menu);
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			switch (item.ItemId) {
			case Android.Resource.Id.Home:
				// Home returns to the main tabs rather than popping the fragment.
				Dismiss ();
				return true;

			case Resource.Id.action_support:
				WebUtility.ShowSupportWebsite (this);
				return true;
				
			default:
				return base.OnOptionsItemSelected (item);
			}
		}

		#region AbsListView.IMultiChoiceModeListener

		// http://developer.android.com/reference/android/widget/AbsListView.MultiChoiceModeListener.html
		public void OnItemCheckedStateChanged (ActionMode mode, int position, long id, bool @checked)
		{
			// do nothing
		}

		public bool OnActionItemClicked (ActionMode mode, IMenuItem item)
		{
			var selectedMenuItemId = item.ItemId;
			switch (selectedMenuItemId) {
			case Resource.Id.action_delete:
                    
				// Collects checked positions in ascending order before the mode closes, since
				// finishing the CAB clears the checked state.
				var rows = new List<int> ();
				for (int i = 0; i < _lvProjects.Count; i++) {
					if (_lvProjects.IsItemChecked (i)) {
						rows.Add (i);
					}
				}

				mode.Finish (); // Action picked, so close the CAB
				_vm.DeleteRows (rows);

				// Reload it
				_projectsAdapter.NotifyDataSetChanged ();
				return true;

			default:
				return false;
			}
		}

		public bool OnCreateActionMode (ActionMode mode, IMenu menu)
		{
			// Inflate the menu for the CAB
			mode.MenuInflater.Inflate (Resource.Menu.projectsselection, menu);
			// Title is set once here; the checked count is never shown.
			mode.SetTitle (Resource.String.TitlePreparingProjects);
			return true;
		}

		public void OnDestroyActionMode (ActionMode mode)
		{
			// Block, don't care
		}

		public bool OnPrepareActionMode (ActionMode mode, IMenu menu)
		{
			return false; // No changes to the mode
		}

		#endregion

		private void OnSort (bool byDate)
		{
			// Tapping the sort that is already active does nothing.
			if (_vm.IsSortByDate == byDate) {
				return;
			}

			SetSortBtnState (byDate);

			_vm.OnSortStyleSelected (byDate);
		}

		void SetSortBtnState (bool byDate)
		{
			_toggleName.Checked = !byDate;
			_toggleDate.Checked = byDate;

			// Only the inactive option can be pressed, so a toggle can never be unchecked by
			// tapping it.
			_toggleName.Enabled = byDate;
			_toggleDate.Enabled = !byDate;
		}

		private void OnClickReloadSamples ()
		{
			// Confirmation warning message
			var dlg = new RestoreSamplesFragment (this._vm);
			dlg.Show (this.FragmentManager, "restoresamples");
		}

		public void ShowFirstTimeInfo ()
		{
			var bdPopup = BDPopup.NewInstance (Resource.String.ProjectsStartupTitle, Resource.String.ProjectsStartupMessage);
			bdPopup.Show (this.FragmentManager, "ftinfo");
		}

		public void Dismiss ()
		{
			var intent2 = new Intent (this.Activity, typeof (RootTabsActivity));
			intent2.AddFlags(ActivityFlags.ClearTop);
			StartActivity (intent2);
			this.Activity.Finish ();
		}

		public void ReloadTable ()
		{
			this._projectsAdapter.NotifyDataSetChanged ();
		}

		void OnProjectClick (Android.Widget.AdapterView.ItemClickEventArgs e)
		{
			// android.widget.AdapterView.ItemClickEventArgs
			int index = e.Position;
			SelectProject (index);
		}

		// http://blog.stephencleary.com/2014/01/async-oop-3-properties.html
		public async void SelectProject (int row)
		{
			var projectSummaryVM = _vm.Projects [row];

			// Cancel any current load that might be happening
			_vm.CancelLoading ();

			// If we're tapping on the current project, just bail now
			if (_vm.ActiveProjectName == projectSummaryVM.ProjectName) {
				Dismiss ();
				return;
			}

			// Also, when done loading, refresh so the drawing will appear
			projectSummaryVM.SetIsLoading ();
			_projectsAdapter.NotifyDataSetChanged ();

			// The ViewModel fires off this request so it can track it.
			// Once it gets to the await expression, it will return immediately to the UI thread.
			_vm.CTS = new System.Threading.CancellationTokenSource ();
			try {
				await _vm.LoadProjectAsync (_vm.CTS.Token, projectSummaryVM);
				Dismiss ();
			} catch (OperationCanceledException) {
				projectSummaryVM.SetCancelLoading ();
			} catch (Exception) {
				projectSummaryVM.SetErrorMode ("Error loading project");
			}

			// Cells alway make use of fresh ViewModels when we reload, so go ahead and do that.
			// If we just refreshed the cell, we would still have the UI hooked up to the
			// ProjectSummaryVM that was now clobbered!
			_projectsAdapter.NotifyDataSetChanged ();
		}

		public void ShowFileOpenErrorMsg ()
		{
			// Show the message
			var bdPopup = BDPopup.NewInstance (Resource.String.FileOpenErrorTitle, Resource.String.FileOpenErrorMsg);
			bdPopup.Show (this.FragmentManager, "file_error");
		}
	}
}
