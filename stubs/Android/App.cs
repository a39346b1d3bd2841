// A stand-in of Android (Android.App): the Application, activities and their back stack (started on
// the main Looper, with OnCreate, OnStart, OnResume as Android runs them), the action bar and its tabs,
// fragments, fragment transactions and dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ApplicationAttribute : Attribute
	{
		public bool Debuggable { get; set; }
		public string Icon { get; set; }
		public string Label { get; set; }
		public string Theme { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Theme { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public Android.Content.PM.LaunchMode LaunchMode { get; set; }
		public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
	}

	public class Application : Context
	{
		public Application (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
		{
			Context = this;
			Android.Content.Res.Resources.Load (GetType ().Assembly);
		}

		public static Context Context { get; private set; }

		public virtual void OnCreate () { }
	}

	/// <summary>
	/// The activities of the one task, bottom first. What Android does when an intent is started
	/// runs on the main Looper after the caller returns, as there.
	/// </summary>
	public static class ActivityStack
	{
		static readonly List<Activity> _stack = new List<Activity> ();

		public static Activity Top { get { return _stack.LastOrDefault (); } }
		/// <summary>Intents that no activity of the app handles (such as a web link), newest last.</summary>
		public static List<Intent> ExternalIntents { get; } = new List<Intent> ();

		/// <summary>Drops the task without running any life cycle step, as when Android kills the app's process.</summary>
		public static void Clear ()
		{
			_stack.Clear ();
			ExternalIntents.Clear ();
		}

		internal static void Start (Intent intent) { Looper.MainLooper.Post (() => Launch (intent)); }

		static void Launch (Intent intent)
		{
			if (intent.ComponentType == null) {
				ExternalIntents.Add (intent);
				return;
			}
			var attr = intent.ComponentType.GetCustomAttribute<ActivityAttribute> ();
			var existing = _stack.LastOrDefault (a => a.GetType () == intent.ComponentType);
			var prev = Top;
			if (existing != null && (attr?.LaunchMode == Android.Content.PM.LaunchMode.SingleTask || intent.Flags.HasFlag (ActivityFlags.ClearTop))) {
				foreach (var above in _stack.Skip (_stack.IndexOf (existing) + 1).Reverse ().ToList ())
					Remove (above);
				if (attr?.LaunchMode == Android.Content.PM.LaunchMode.SingleTask) {
					existing.Restart ();
					return;
				}
				Remove (existing);
			}
			var activity = (Activity)Activator.CreateInstance (intent.ComponentType);
			activity.Intent = intent;
			if (Top != null)
				Top.Pause ();
			_stack.Add (activity);
			activity.Create ();
			if (prev != null && _stack.Contains (prev)) {
				if (prev.GetType ().GetCustomAttribute<ActivityAttribute> ()?.NoHistory == true)
					Remove (prev);
				else
					prev.Stop ();
			}
		}

		internal static void Finish (Activity activity)
		{
			Looper.MainLooper.Post (() => {
				if (!_stack.Contains (activity))
					return;
				bool wasTop = Top == activity;
				Remove (activity);
				if (wasTop && Top != null)
					Top.Restart ();
			});
		}

		static void Remove (Activity activity)
		{
			_stack.Remove (activity);
			activity.Destroy ();
		}
	}

	public enum ActivityState { Initialized, Created, Started, Resumed, Paused, Stopped, Destroyed }

	public class Activity : Context
	{
		public Window Window { get; } = new Window ();
		/// <summary>No view takes focus in the stand-in.</summary>
		public View CurrentFocus { get { return null; } }
		ActionBar _actionBar;
		FragmentManager _fragmentManager;

		public Intent Intent { get; set; }
		public ActivityState State { get; private set; }
		public bool IsFinishing { get; private set; }
		/// <summary>The root of what SetContentView shows.</summary>
		public View ContentView { get; private set; }
		/// <summary>The options menu, built when the activity first resumes.</summary>
		public IMenu OptionsMenu { get; private set; }
		/// <summary>The action mode that a list started, while it shows.</summary>
		public ActionMode CurrentActionMode { get; internal set; }

		public ActionBar ActionBar { get { return _actionBar ?? (_actionBar = new ActionBar (this)); } }
		public virtual FragmentManager FragmentManager { get { return _fragmentManager ?? (_fragmentManager = new FragmentManager (this)); } }
		public MenuInflater MenuInflater { get { return new MenuInflater (this); } }
		public LayoutInflater LayoutInflater { get { return new LayoutInflater (this); } }

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnStop () { }
		protected virtual void OnDestroy () { }
		public virtual bool OnCreateOptionsMenu (IMenu menu) { return true; }
		public virtual bool OnOptionsItemSelected (IMenuItem item) { return false; }

		public void SetContentView (int layoutResID) { ContentView = LayoutInflater.Inflate (layoutResID, null); }

		public T FindViewById<T> (int id) where T : View { return ContentView?.FindViewById<T> (id); }
		public View FindViewById (int id) { return FindViewById<View> (id); }

		public void RunOnUiThread (Action action)
		{
			if (Looper.IsMainThread)
				action ();
			else
				Looper.MainLooper.Post (action);
		}

		public void Finish ()
		{
			IsFinishing = true;
			ActivityStack.Finish (this);
		}

		/// <summary>Back: pops the fragment back stack, or else finishes the activity.</summary>
		public virtual void OnBackPressed ()
		{
			if (!FragmentManager.PopBackStackImmediate ())
				Finish ();
		}

		/// <summary>A tap on an options menu item (or on Home): the activity first, then its fragments.</summary>
		public bool PerformOptionsItem (int itemId)
		{
			var item = OptionsMenu?.FindItem (itemId) ?? new MenuItem (itemId, null);
			return OnOptionsItemSelected (item) || FragmentManager.Fragments.Any (f => f.HasOptionsMenu && f.OnOptionsItemSelected (item));
		}

		internal void Create ()
		{
			// OnCreate always gets null in this stub; Android passes the saved state when it
			// re-creates an activity, which this stub never does.
			OnCreate (null);
			State = ActivityState.Created;
			FragmentManager.MoveAll ();
			Restart ();
		}

		internal void Restart ()
		{
			OnStart ();
			State = ActivityState.Started;
			FragmentManager.MoveAll ();
			OnResume ();
			State = ActivityState.Resumed;
			FragmentManager.MoveAll ();
			if (OptionsMenu == null)
				InvalidateOptionsMenu ();
		}

		/// <summary>
		/// This stub rebuilds the menu at once, where Android only marks it for rebuilding when it
		/// is next shown. The menu is also kept when OnCreateOptionsMenu returns false, which on
		/// Android stops it from showing.
		/// </summary>
		public void InvalidateOptionsMenu ()
		{
			var menu = new Menu (this);
			OnCreateOptionsMenu (menu);
			foreach (var f in FragmentManager.Fragments.Where (f => f.HasOptionsMenu))
				f.OnCreateOptionsMenu (menu, MenuInflater);
			OptionsMenu = menu;
		}

		internal void Pause ()
		{
			if (State != ActivityState.Resumed)
				return;
			OnPause ();
			State = ActivityState.Paused;
			FragmentManager.MoveAll ();
		}

		internal void Stop ()
		{
			Pause ();
			if (State != ActivityState.Paused)
				return;
			OnStop ();
			State = ActivityState.Stopped;
			FragmentManager.MoveAll ();
		}

		internal void Destroy ()
		{
			Stop ();
			foreach (var f in FragmentManager.Fragments.ToList ())
				FragmentManager.Detach (f, true);
			OnDestroy ();
			State = ActivityState.Destroyed;
		}
	}

	public enum ActionBarNavigationMode { Standard = 0, List = 1, Tabs = 2 }

	public class ActionBar : Java.Lang.Object
	{
		public bool DisplayHomeAsUpEnabled { get; private set; }
		public void SetDisplayHomeAsUpEnabled (bool showHomeAsUp) { DisplayHomeAsUpEnabled = showHomeAsUp; }
		public void SetTitle (int resId) { Title = _activity.Resources.GetString (resId); }
		readonly Activity _activity;
		readonly List<Tab> _tabs = new List<Tab> ();

		internal ActionBar (Activity activity) { _activity = activity; }

		public ActionBarNavigationMode NavigationMode { get; set; }
		public string Title { get; set; }
		public bool IsShowing { get; private set; } = true;
		public IReadOnlyList<Tab> Tabs { get { return _tabs; } }
		public Tab SelectedTab { get; private set; }

		public void Hide () { IsShowing = false; }
		public void Show () { IsShowing = true; }
		public Tab NewTab () { return new Tab (); }

		public void AddTab (Tab tab)
		{
			_tabs.Add (tab);
			if (SelectedTab == null)
				SelectTab (tab);
		}

		/// <summary>A tap on a tab: the old one is unselected and the new one selected, in one transaction.</summary>
		public void SelectTab (Tab tab)
		{
			// A tap on the selected tab does nothing in this stub; Android raises its reselected
			// callback.
			if (tab == SelectedTab)
				return;
			var ft = _activity.FragmentManager.BeginTransaction ();
			SelectedTab?.OnUnselected (ft);
			SelectedTab = tab;
			tab.OnSelected (ft);
			ft.Commit ();
		}

		public class TabEventArgs : EventArgs
		{
			internal TabEventArgs (FragmentTransaction ft) { FragmentTransaction = ft; }
			public FragmentTransaction FragmentTransaction { get; }
		}

		public class Tab : Java.Lang.Object
		{
			public string Text { get; private set; }
			public event EventHandler<TabEventArgs> TabSelected;
			public event EventHandler<TabEventArgs> TabUnselected;

			public Tab SetText (string text) { Text = text; return this; }
			internal void OnSelected (FragmentTransaction ft) { TabSelected?.Invoke (this, new TabEventArgs (ft)); }
			internal void OnUnselected (FragmentTransaction ft) { TabUnselected?.Invoke (this, new TabEventArgs (ft)); }
		}
	}

	public class Fragment : Java.Lang.Object
	{
		internal bool Created;
		internal bool Started;
		internal bool Resumed;
		internal int ContainerId;

		public Activity Activity { get; internal set; }
		public Bundle Arguments { get; set; }
		/// <summary>
		/// RetainInstance is only stored in this stub; Android uses it to keep the fragment when it
		/// re-creates the activity.
		/// </summary>
		public bool RetainInstance { get; set; }
		public bool HasOptionsMenu { get; private set; }
		public string Tag { get; internal set; }
		public View View { get; internal set; }
		public Android.Content.Res.Resources Resources { get { return Activity.Resources; } }
		public FragmentManager FragmentManager { get { return Activity.FragmentManager; } }

		public virtual void OnCreate (Bundle savedInstanceState) { }
		public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) { return null; }
		public virtual void OnStart () { }
		public virtual void OnResume () { }
		public virtual void OnPause () { }
		public virtual void OnStop () { }
		public virtual void OnDestroyView () { }
		public virtual void OnDestroy () { }
		public virtual void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater) { }
		public virtual bool OnOptionsItemSelected (IMenuItem item) { return false; }

		public void SetHasOptionsMenu (bool hasMenu) { HasOptionsMenu = hasMenu; }
		public void StartActivity (Intent intent) { Activity.StartActivity (intent); }

		/// <summary>Builds the fragment's view; a dialog fragment makes its dialog instead.</summary>
		internal virtual void CreateView (ViewGroup container)
		{
			View = OnCreateView (Activity.LayoutInflater, container, null);
			if (View != null)
				container?.AddView (View);
		}

		internal virtual void DestroyView ()
		{
			(View?.Parent as ViewGroup)?.RemoveView (View);
			OnDestroyView ();
			View = null;
		}
	}

	public class DialogFragment : Fragment
	{
		public Dialog Dialog { get; private set; }

		public virtual Dialog OnCreateDialog (Bundle savedInstanceState) { return new Dialog (Activity); }

		public void Show (FragmentManager manager, string tag)
		{
			manager.BeginTransaction ().Add (this, tag).Commit ();
		}

		public void Dismiss ()
		{
			if (Activity != null)
				FragmentManager.BeginTransaction ().Remove (this).Commit ();
		}

		internal override void CreateView (ViewGroup container)
		{
			Dialog = OnCreateDialog (null);
			Dialog.Owner = this;
			View = OnCreateView (Activity.LayoutInflater, null, null);
			if (View != null)
				Dialog.SetContentView (View);
			Dialog.Show ();
		}

		internal override void DestroyView ()
		{
			OnDestroyView ();
			Dialog.Owner = null;
			Dialog.Dismiss ();
			View = null;
		}
	}

	public class Dialog : Java.Lang.Object
	{
		public Window Window { get; } = new Window ();
		public Dialog (Context context) { Context = context; }

		public string Title { get; internal set; }
		public void SetTitle (int titleId) { Title = Context.Resources.GetString (titleId); }

		internal DialogFragment Owner;
		public Context Context { get; }
		public bool IsShowing { get; private set; }
		public View ContentView { get; private set; }

		public void SetContentView (View view) { ContentView = view; }
		public void Show () { IsShowing = true; }

		public void Dismiss ()
		{
			IsShowing = false;
			Owner?.Dismiss ();
		}
	}

	public class AlertDialog : Dialog
	{
		readonly Dictionary<int, Button> _buttons = new Dictionary<int, Button> ();

		AlertDialog (Context context) : base (context) { }

		public string Message { get; private set; }

		/// <summary>The button for a DialogButtonType value; null when the dialog has none.</summary>
		public Button GetButton (int whichButton) { return _buttons.TryGetValue (whichButton, out var b) ? b : null; }

		public class Builder : Java.Lang.Object
		{
			readonly Context _context;
			readonly List<(int, int, EventHandler<DialogClickEventArgs>)> _buttons = new List<(int, int, EventHandler<DialogClickEventArgs>)> ();
			int _titleId, _messageId;

			public Builder (Context context) { _context = context; }

			public Builder SetTitle (int titleId) { _titleId = titleId; return this; }
			public Builder SetMessage (int messageId) { _messageId = messageId; return this; }
			public Builder SetPositiveButton (int textId, EventHandler<DialogClickEventArgs> handler) { return Add (DialogButtonType.Positive, textId, handler); }
			public Builder SetNeutralButton (int textId, EventHandler<DialogClickEventArgs> handler) { return Add (DialogButtonType.Neutral, textId, handler); }
			public Builder SetNegativeButton (int textId, EventHandler<DialogClickEventArgs> handler) { return Add (DialogButtonType.Negative, textId, handler); }

			Builder Add (DialogButtonType which, int textId, EventHandler<DialogClickEventArgs> handler)
			{
				_buttons.Add (((int)which, textId, handler));
				return this;
			}

			public AlertDialog Create ()
			{
				var res = _context.Resources;
				var dialog = new AlertDialog (_context) {
					Title = _titleId == 0 ? null : res.GetString (_titleId),
					Message = _messageId == 0 ? null : res.GetString (_messageId),
				};
				foreach (var (which, textId, handler) in _buttons) {
					var button = new Button (_context) { Text = res.GetString (textId) };
					// As on Android, a tap runs the handler and then closes the dialog.
					button.Click += (s, e) => {
						handler?.Invoke (dialog, new DialogClickEventArgs (which));
						dialog.Dismiss ();
					};
					dialog._buttons [which] = button;
				}
				return dialog;
			}
		}
	}

	public class FragmentManager : Java.Lang.Object
	{
		/// <summary>
		/// PopBackStack pops at once in this stub; Android's call is asynchronous and runs later on
		/// the main thread.
		/// </summary>
		public void PopBackStack () { PopBackStackImmediate (); }
		readonly Activity _activity;
		readonly List<Fragment> _added = new List<Fragment> ();
		readonly Stack<FragmentTransaction> _backStack = new Stack<FragmentTransaction> ();

		internal FragmentManager (Activity activity) { _activity = activity; }

		public IReadOnlyList<Fragment> Fragments { get { return _added; } }

		public FragmentTransaction BeginTransaction () { return new FragmentTransaction (this); }
		public Fragment FindFragmentById (int id) { return _added.LastOrDefault (f => f.ContainerId == id && id != 0); }
		/// <summary>
		/// Only added fragments are searched in this stub; Android then also searches the fragments
		/// on the back stack.
		/// </summary>
		public Fragment FindFragmentByTag (string tag) { return _added.LastOrDefault (f => f.Tag == tag); }

		public bool PopBackStackImmediate ()
		{
			if (_backStack.Count == 0)
				return false;
			_backStack.Pop ().Reverse ();
			return true;
		}

		internal void AddToBackStack (FragmentTransaction ft) { _backStack.Push (ft); }

		internal void Attach (Fragment f, int containerId, string tag)
		{
			f.Activity = _activity;
			f.ContainerId = containerId;
			f.Tag = tag ?? f.Tag;
			_added.Add (f);
			Move (f);
			if (f.HasOptionsMenu && _activity.OptionsMenu != null)
				_activity.InvalidateOptionsMenu ();
		}

		/// <summary>Takes the fragment down; a fragment kept on the back stack keeps its OnCreate state.</summary>
		internal void Detach (Fragment f, bool destroy)
		{
			if (!_added.Remove (f))
				return;
			if (f.Resumed) {
				f.OnPause ();
				f.Resumed = false;
			}
			if (f.Started) {
				f.OnStop ();
				f.Started = false;
			}
			if (f.Created)
				f.DestroyView ();
			if (destroy && f.Created) {
				f.OnDestroy ();
				f.Created = false;
			}
		}

		internal void MoveAll ()
		{
			foreach (var f in _added.ToList ())
				Move (f);
		}

		/// <summary>Brings a fragment to its activity's state, as Android's fragment manager does.</summary>
		void Move (Fragment f)
		{
			var state = _activity.State;
			if (state == ActivityState.Initialized)
				return;
			if (f.View == null && !(f is DialogFragment d && d.Dialog != null && d.Dialog.IsShowing)) {
				if (!f.Created) {
					f.OnCreate (null);
					f.Created = true;
				}
				f.CreateView (f.ContainerId == 0 ? null : _activity.ContentView?.FindViewById<ViewGroup> (f.ContainerId));
			}
			bool started = state == ActivityState.Started || state == ActivityState.Resumed || state == ActivityState.Paused;
			if (started && !f.Started) {
				f.OnStart ();
				f.Started = true;
			}
			if (state == ActivityState.Resumed && !f.Resumed) {
				f.OnResume ();
				f.Resumed = true;
			}
			if (state != ActivityState.Resumed && f.Resumed) {
				f.OnPause ();
				f.Resumed = false;
			}
			if (!started && f.Started && state != ActivityState.Created) {
				f.OnStop ();
				f.Started = false;
			}
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager _manager;
		readonly List<(bool Add, int ContainerId, Fragment Fragment, string Tag)> _ops = new List<(bool, int, Fragment, string)> ();
		bool _addToBackStack;

		internal FragmentTransaction (FragmentManager manager) { _manager = manager; }

		public FragmentTransaction Add (int containerViewId, Fragment fragment) { _ops.Add ((true, containerViewId, fragment, null)); return this; }
		public FragmentTransaction Add (Fragment fragment, string tag) { _ops.Add ((true, 0, fragment, tag)); return this; }
		public FragmentTransaction Remove (Fragment fragment) { _ops.Add ((false, fragment.ContainerId, fragment, null)); return this; }
		/// <summary>
		/// Animations are ignored in this stub, unlike Android, which plays them.
		/// </summary>
		public FragmentTransaction SetCustomAnimations (int enter, int exit) { return this; }
		/// <summary>
		/// The name is dropped in this stub; Android keeps it so that the back stack can be popped
		/// to that entry by name.
		/// </summary>
		public FragmentTransaction AddToBackStack (string name) { _addToBackStack = true; return this; }

		public FragmentTransaction Replace (int containerViewId, Fragment fragment)
		{
			foreach (var old in _manager.Fragments.Where (f => f.ContainerId == containerViewId).ToList ())
				Remove (old);
			return Add (containerViewId, fragment);
		}

		/// <summary>
		/// Commit applies every operation at once and returns 0 in this stub. Android schedules the
		/// commit on the main thread and returns the back stack entry id, or a negative number
		/// without AddToBackStack.
		/// </summary>
		public int Commit ()
		{
			foreach (var op in _ops)
				if (op.Add)
					_manager.Attach (op.Fragment, op.ContainerId, op.Tag);
				else
					_manager.Detach (op.Fragment, !_addToBackStack);
			if (_addToBackStack)
				_manager.AddToBackStack (this);
			return 0;
		}

		/// <summary>Undoes the transaction, as popping the back stack does.</summary>
		internal void Reverse ()
		{
			for (int i = _ops.Count - 1; i >= 0; i--)
				if (_ops [i].Add)
					_manager.Detach (_ops [i].Fragment, true);
				else
					_manager.Attach (_ops [i].Fragment, _ops [i].ContainerId, _ops [i].Tag);
		}
	}
}
