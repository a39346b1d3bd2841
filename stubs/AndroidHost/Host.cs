// The start: a host example that does Android's part for the app on the stand-in of Android
// (stubs/Android). It creates ClpViewApp, runs OnCreate and launches SplashActivity, or, given a path to
// a .icxp file, launches the project chooser with that file as the intent's data, as Android does when a
// user opens a file with the app. It prints the screen as text, then runs one command a line from the
// standard input (Help), printing the screen after each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ClpView.Droid;

namespace ClpView.Host
{
	public static class Host
	{
		const string Help = "commands: click ID [ROW] | type ID TEXT | item ID ROW | child ID GROUP CHILD | check ID ROW | page ID N | action ID | menu ID | tab N | button positive|negative|neutral | back";

		public static int Main (string[] args)
		{
			Start (args.Length > 0 ? args [0] : null);
			Console.WriteLine (Screen ());
			string line;
			while ((line = Console.ReadLine ()) != null) {
				if (line.Trim ().Length == 0)
					continue;
				Console.WriteLine ("> " + line);
				Console.WriteLine (Run (line) ? Screen () : Help);
			}
			return 0;
		}

		/// <summary>Starts the app as Android does: the process's main thread, the Application, then the activity.</summary>
		public static void Start (string icxpPath = null)
		{
			// Android gives each app its own folders; this one keeps its projects in the Personal folder.
			Directory.CreateDirectory (Environment.GetFolderPath (Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
			Looper.Prepare ();
			ActivityStack.Clear ();
			var app = new ClpViewApp (IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
			app.OnCreate ();
			if (icxpPath == null)
				app.StartActivity (typeof (SplashActivity));
			else
				app.StartActivity (new Intent (app, typeof (ProjectChooserActivity)) { Action = Intent.ActionView, Data = Android.Net.Uri.FromFile (icxpPath) });
			Settle ();
		}

		/// <summary>Lets the main thread run what the app posted and awaits; loads run in the background.</summary>
		public static void Settle () { Looper.RunUntilIdle (TimeSpan.FromSeconds (30)); }

		/// <summary>One user action on the current screen; false for a command it does not know or that does not fit the screen.</summary>
		public static bool Run (string command)
		{
			var a = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			var top = ActivityStack.Top;
			var view = a.Length > 1 ? FindView (a [1], a [0] == "click" && a.Length > 2 ? int.Parse (a [2]) : -1) : null;
			switch (a [0]) {
			case "click" when view != null: view.PerformClick (); break;
			case "type" when view is EditText edit && edit.Enabled && a.Length > 2:
				// Ends the edit as the keyboard's Done key does.
				edit.Text = string.Join (" ", a.Skip (2));
				edit.OnEditorAction (Android.Views.InputMethods.ImeAction.Done);
				break;
			case "item" when view is AdapterView list: list.PerformItemClick (int.Parse (a [2])); break;
			case "child" when view is ExpandableListView expandable: expandable.PerformChildClick (int.Parse (a [2]), int.Parse (a [3])); break;
			case "check" when view is AbsListView checkable: checkable.SetItemChecked (int.Parse (a [2]), true); break;
			case "action" when top.CurrentActionMode != null: top.CurrentActionMode.PerformItem (IdOf (a [1])); break;
			case "menu" when IdOf (a [1]) != 0: top.PerformOptionsItem (IdOf (a [1])); break;
			case "page" when view is Android.Support.V4.View.ViewPager pager: pager.SetCurrentItem (int.Parse (a [2]), false); break;
			case "tab" when int.Parse (a [1]) < top.ActionBar.Tabs.Count: top.ActionBar.SelectTab (top.ActionBar.Tabs [int.Parse (a [1])]); break;
			case "button" when (Dialogs ().LastOrDefault () as AlertDialog)?.GetButton ((int)Enum.Parse<DialogButtonType> (a [1], true)) is Button button:
				button.PerformClick ();
				break;
			case "back":
				var dialog = Dialogs ().LastOrDefault ();
				if (dialog != null)
					dialog.Dismiss ();
				else
					top.OnBackPressed ();
				break;
			default: return false;
			}
			Settle ();
			return true;
		}

		/// <summary>The dialogs that show over the current activity, oldest first.</summary>
		public static IEnumerable<Dialog> Dialogs ()
		{
			return ActivityStack.Top.FragmentManager.Fragments.OfType<DialogFragment> ().Where (f => f.Dialog != null && f.Dialog.IsShowing).Select (f => f.Dialog);
		}

		/// <summary>A view of the current activity or of its dialogs, by its id's name in Resource.Id; given a row, the one inside that row of a list.</summary>
		public static View FindView (string idName, int row = -1)
		{
			int id = IdOf (idName);
			if (id == 0)
				return null;
			var roots = new [] { ActivityStack.Top.ContentView }.Concat (Dialogs ().Select (d => d.ContentView)).Where (v => v != null);
			if (row >= 0)
				roots = roots.SelectMany (Lists).Where (list => row < list.ChildCount).Select (list => list.GetChildAt (row));
			return roots.Select (v => v.FindViewById<View> (id)).FirstOrDefault (v => v != null);
		}

		/// <summary>The lists in a view tree.</summary>
		static IEnumerable<AdapterView> Lists (View view)
		{
			var lists = view is ViewGroup group ? Enumerable.Range (0, group.ChildCount).SelectMany (i => Lists (group.GetChildAt (i))) : Enumerable.Empty<AdapterView> ();
			return view is AdapterView list ? lists.Prepend (list) : lists;
		}

		/// <summary>"home" is Android's own Home item, as android.R.id.home.</summary>
		static int IdOf (string name) { return name == "home" ? Android.Resource.Id.Home : Application.Context.Resources.IdOf ("@id/" + name); }

		static string NameOf (int id) { return Application.Context.Resources.NameOf (id); }

		/// <summary>The current activity as text: action bar, tabs, menu, action mode, views, dialogs.</summary>
		public static string Screen ()
		{
			var top = ActivityStack.Top;
			if (top == null)
				return "(no activity)";
			var sb = new StringBuilder ("== " + top.GetType ().Name);
			if (top.ActionBar.Title != null)
				sb.Append (": " + top.ActionBar.Title);
			sb.AppendLine ();
			if (top.ActionBar.Tabs.Count > 0)
				sb.AppendLine ("tabs: " + string.Join (" | ", top.ActionBar.Tabs.Select (t => t == top.ActionBar.SelectedTab ? "[" + t.Text + "]" : t.Text)));
			if (top.OptionsMenu != null && top.OptionsMenu.Size () > 0)
				sb.AppendLine ("menu: " + MenuText (top.OptionsMenu));
			if (top.CurrentActionMode != null)
				sb.AppendLine ("action mode: " + top.CurrentActionMode.Title + " | " + MenuText (top.CurrentActionMode.Menu));
			Write (sb, top.ContentView, 0);
			foreach (var d in Dialogs ()) {
				sb.AppendLine ("-- dialog: " + d.Title);
				if (d is AlertDialog alert) {
					if (alert.Message != null)
						sb.AppendLine ("  " + alert.Message);
					foreach (var which in Enum.GetValues<DialogButtonType> ().Where (w => alert.GetButton ((int)w) != null))
						sb.AppendLine ("  button " + which.ToString ().ToLowerInvariant () + " \"" + alert.GetButton ((int)which).Text + "\"");
				}
				Write (sb, d.ContentView, 1);
			}
			return sb.ToString ();
		}

		static string MenuText (IMenu menu)
		{
			return string.Join (" | ", Enumerable.Range (0, menu.Size ()).Select (i => menu.GetItem (i)).Select (item => NameOf (item.ItemId) + " \"" + item.Title + "\""));
		}

		/// <summary>A line for each shown view with an id or a text; a list's rows are numbered.</summary>
		static void Write (StringBuilder sb, View view, int depth)
		{
			if (view == null || view.Visibility != ViewStates.Visible)
				return;
			string name = view.Id == 0 ? null : NameOf (view.Id);
			string text = (view as TextView)?.Text;
			if (name != null || !string.IsNullOrEmpty (text)) {
				sb.Append (' ', depth * 2).Append (view.GetType ().Name);
				if (name != null)
					sb.Append (" #" + name);
				if (!string.IsNullOrEmpty (text))
					sb.Append (" \"" + text + "\"");
				if (view is CompoundButton cb)
					sb.Append (cb.Checked ? " [x]" : " [ ]");
				if (view is ClpView.Droid.TristateCheckbox done)
					sb.Append (" [" + done.IsChecked + "]");
				if (!view.Enabled)
					sb.Append (" (disabled)");
				if (view.GetType ().GetMethod ("OnDraw", BindingFlags.NonPublic | BindingFlags.Instance).DeclaringType != typeof (View)) {
					var canvas = new TextCanvas ();
					view.Layout (0, 0, 480, 480);
					view.Draw (canvas);
					sb.Append (" drew " + string.Join (" ", canvas.Texts.Select (t => "\"" + t + "\"")));
				}
				sb.AppendLine ();
			}
			if (view is ViewGroup group)
				for (int i = 0; i < group.ChildCount; i++) {
					if (view is AdapterView)
						sb.Append (' ', depth * 2 + 2).AppendLine ("row " + i + ((view as AbsListView).IsItemChecked (i) ? " (checked)" : ""));
					Write (sb, group.GetChildAt (i), depth + 2);
				}
		}
	}

	/// <summary>A canvas that keeps the text drawn on it, so the screen shows what a view painted.</summary>
	class TextCanvas : Android.Graphics.Canvas
	{
		public List<string> Texts { get; } = new List<string> ();
		public override void DrawText (string text, float x, float y, Android.Graphics.Paint paint) { Texts.Add (text); }
	}
}
