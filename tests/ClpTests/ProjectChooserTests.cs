/*
 * Tests the project chooser by starting the app through Host, each test from a fresh HOME made by
 * NewUser, and reads the list rows, the fragments and the files in the documents folder. NewUser
 * and DataPath are shared with the other test classes. The assembly attribute runs tests one at a
 * time, so only one test at a time sets HOME and the activity stack.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Widget;
using ClpView.Droid;
using ClpView.Host;
using Xunit;

// The app's start and the stand-in of Android are process-wide, as on a device.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace ClpTests
{
	/// <summary>The project chooser, from the app's start as the host example joins it.</summary>
	public class ProjectChooserTests
	{
		/// <summary>A fresh user folder; returns the documents folder where the app keeps its projects.</summary>
		internal static string NewUser ()
		{
			string home = Directory.CreateTempSubdirectory ().FullName;
			// HOME is set for the whole process, which is another reason the tests cannot run side
			// by side.
			Environment.SetEnvironmentVariable ("HOME", home);
			return Directory.CreateDirectory (Path.Combine (home, "Documents")).FullName;
		}

		internal static string DataPath (string name) { return Path.Combine (AppContext.BaseDirectory, "Data", name); }

		static string[] ProjectNames ()
		{
			var lv = (ListView)Host.FindView ("lv_projects");
			// Reads the name from each row's view; a row without tv_projectName gives null instead
			// of failing.
			return Enumerable.Range (0, lv.ChildCount).Select (i => lv.GetChildAt (i).FindViewById<TextView> (Resource.Id.tv_projectName)?.Text).ToArray ();
		}

		[Fact]
		public void FirstStartListsTheSampleAndShowsTheFirstTimeInfoOnce ()
		{
			NewUser ();
			Host.Start ();
			Assert.IsType<ProjectChooserActivity> (ActivityStack.Top);
			// A new user gets only the Bookcase sample and the ftinfo fragment; once it is
			// confirmed, a second Start on the same HOME does not show it again.
			Assert.Equal (new [] { "Bookcase" }, ProjectNames ());
			Assert.NotNull (ActivityStack.Top.FragmentManager.FindFragmentByTag ("ftinfo"));
			Host.Run ("button positive");
			Assert.Empty (Host.Dialogs ());

			Host.Start ();
			Assert.Empty (Host.Dialogs ());
		}

		[Fact]
		public void SortsByNameAndByDate ()
		{
			string docs = NewUser ();
			File.Copy (DataPath ("Small.icxp"), Path.Combine (docs, "Aardvark.icxp"));
			// The old write time puts Aardvark after Bookcase by date, while it comes first by
			// name.
			File.SetLastWriteTime (Path.Combine (docs, "Aardvark.icxp"), new DateTime (2020, 1, 1));
			Host.Start ();
			Host.Run ("click toggle_Name");
			Assert.Equal (new [] { "Aardvark", "Bookcase" }, ProjectNames ());
			// The toggle for the sort in use is disabled.
			Assert.False (Host.FindView ("toggle_Name").Enabled);
			Host.Run ("click toggle_Date");
			Assert.Equal (new [] { "Bookcase", "Aardvark" }, ProjectNames ());
		}

		[Fact]
		public void OpeningAProjectShowsTheRootTabs ()
		{
			NewUser ();
			Host.Start ();
			Host.Run ("item lv_projects 0");
			Assert.IsType<RootTabsActivity> (ActivityStack.Top);
			Assert.Equal (new [] { "Parts", "Diagrams", "BOM" }, ActivityStack.Top.ActionBar.Tabs.Select (t => t.Text));
		}

		[Fact]
		public void ABadFileShowsItsErrorRow ()
		{
			string docs = NewUser ();
			// Text that is not a package is still listed under its file name; opening it keeps the
			// chooser and shows the error row.
			File.WriteAllText (Path.Combine (docs, "Broken.icxp"), "not a package");
			Host.Start ();
			int row = Array.IndexOf (ProjectNames (), "Broken");
			Host.Run ("item lv_projects " + row);
			Assert.IsType<ProjectChooserActivity> (ActivityStack.Top);
			Assert.Contains ("Error loading project", Host.Screen ());
		}

		[Fact]
		public void AFileThatCannotBeSavedGivesTheOpenErrorPopup ()
		{
			string docs = NewUser ();
			// A folder where the copy would go makes the copy fail.
			Directory.CreateDirectory (Path.Combine (docs, "Small.icxp"));
			Host.Start (DataPath ("Small.icxp"));
			Assert.IsType<ProjectChooserActivity> (ActivityStack.Top);
			// Because the copy fails, the chooser stays open and shows the file_error fragment
			// instead of opening the tabs.
			Assert.NotNull (ActivityStack.Top.FragmentManager.FindFragmentByTag ("file_error"));
		}

		[Fact]
		public void AFilePassedInByTheIntentIsSavedAndOpened ()
		{
			string docs = NewUser ();
			Host.Start (DataPath ("Small.icxp"));
			Assert.IsType<RootTabsActivity> (ActivityStack.Top);
			// The file from the intent is copied into the documents folder, and the project opens
			// in the tabs.
			Assert.True (File.Exists (Path.Combine (docs, "Small.icxp")));
		}

		[Fact]
		public void DeletingCheckedProjectsInActionModeRemovesTheirFiles ()
		{
			string docs = NewUser ();
			File.Copy (DataPath ("Small.icxp"), Path.Combine (docs, "Small.icxp"));
			Host.Start ();
			// Two rows are checked because the sample and the added Small.icxp are both listed;
			// checking a row starts the action mode that action_delete then acts in.
			Host.Run ("check lv_projects 0");
			Host.Run ("check lv_projects 1");
			Host.Run ("action action_delete");
			Assert.Empty (ProjectNames ());
			Assert.Null (ActivityStack.Top.CurrentActionMode);
			// Deleting also removes the package files and ends the action mode.
			Assert.Empty (Directory.GetFiles (docs, "*.icxp"));
		}

		[Fact]
		public void RestoreSamplesAsksFirstThenBringsTheSampleBack ()
		{
			NewUser ();
			Host.Start ();
			// The first positive button dismisses the first-time info, so the last one answers the
			// restore question; until that answer the list stays empty.
			Host.Run ("button positive");
			Host.Run ("check lv_projects 0");
			Host.Run ("action action_delete");
			Host.Run ("click reloadSamplesBtn");
			Assert.Empty (ProjectNames ());
			Host.Run ("button positive");
			Assert.Equal (new [] { "Bookcase" }, ProjectNames ());
		}

		[Fact]
		public void TheSupportItemOpensTheSupportWebsite ()
		{
			NewUser ();
			Host.Start ();
			Host.Run ("menu action_support");
			// The app opens nothing itself; the intent is recorded in ExternalIntents, and only
			// its scheme is checked.
			Assert.StartsWith ("http", ActivityStack.ExternalIntents.Single ().Data.ToString ());
		}
	}
}
