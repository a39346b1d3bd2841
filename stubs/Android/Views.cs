// A stand-in of Android (Android.Views): views that keep their state so a screen can be read back,
// a layout inflater that builds the app's own layout XML, menus and action modes, touch events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	public class View : Java.Lang.Object
	{
		/// <summary>The stand-in has no windows; the keyboard is never up.</summary>
		public Java.Lang.Object WindowToken { get { return null; } }
		public View (Context context) { Context = context; }
		/// <summary>
		/// The attributes are not read here; the layout inflater sets id, visibility and enabled
		/// after construction, where Android's View constructor reads them itself.
		/// </summary>
		public View (Context context, IAttributeSet attrs) : this (context) { }
		public View (Context context, IAttributeSet attrs, int defStyle) : this (context, attrs) { }

		public Context Context { get; }
		public int Id { get; set; }
		public ViewStates Visibility { get; set; }
		public virtual bool Enabled { get; set; } = true;
		public Java.Lang.Object Tag { get; set; }
		public ViewGroup Parent { get; internal set; }
		public int Width { get; private set; }
		public int Height { get; private set; }
		public Android.Content.Res.Resources Resources { get { return Context.Resources; } }

		public event EventHandler Click;

		/// <summary>A tap: runs the click listeners, as Android does for an enabled view.</summary>
		public virtual bool PerformClick ()
		{
			// Android's own PerformClick runs the listeners even for a disabled view; only touch
			// input skips a disabled view.
			if (!Enabled)
				return false;
			Click?.Invoke (this, EventArgs.Empty);
			return true;
		}

		public T FindViewById<T> (int id) where T : View { return FindViewTraversal (id) as T; }
		internal virtual View FindViewTraversal (int id) { return Id == id ? this : null; }

		public static View Inflate (Context context, int resource, ViewGroup root)
		{
			return new LayoutInflater (context).Inflate (resource, root);
		}

		public bool Focusable { get; set; }
		/// <summary>
		/// This is never null here; on Android a view that has no parent and no parameters set
		/// gives null.
		/// </summary>
		public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

		/// <summary>
		/// This does nothing, so no redraw is scheduled, unlike Android, where OnDraw follows.
		/// </summary>
		public void Invalidate () { }

		/// <summary>Gives the view its size; a new size reaches OnSizeChanged, as on Android.</summary>
		public void Layout (int l, int t, int r, int b)
		{
			int oldw = Width, oldh = Height;
			Width = r - l;
			Height = b - t;
			if (Width != oldw || Height != oldh)
				OnSizeChanged (Width, Height, oldw, oldh);
		}

		public virtual void Draw (Canvas canvas) { OnDraw (canvas); }
		public void RequestLayout () { }
		protected virtual void OnSizeChanged (int w, int h, int oldw, int oldh) { }
		protected virtual void OnConfigurationChanged (Android.Content.Res.Configuration newConfig) { }
		public virtual void RefreshDrawableState () { }
		public void SetBackgroundColor (Color color) { }
		protected virtual void OnDraw (Canvas canvas) { }
		public virtual bool OnTouchEvent (MotionEvent e) { return false; }
	}

	public class ViewGroup : View
	{
		readonly List<View> _children = new List<View> ();

		public ViewGroup (Context context) : base (context) { }
		public ViewGroup (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public ViewGroup (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle) { }

		public int ChildCount { get { return _children.Count; } }

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;
			public LayoutParams (int width, int height) { Width = width; Height = height; }
			public int Width { get; set; }
			public int Height { get; set; }
		}
		public View GetChildAt (int index) { return _children [index]; }

		/// <summary>
		/// A child that already has a parent is moved here; Android throws IllegalStateException
		/// instead.
		/// </summary>
		public virtual void AddView (View child)
		{
			(child.Parent)?.RemoveView (child);
			child.Parent = this;
			_children.Add (child);
		}

		public virtual void RemoveView (View child)
		{
			if (_children.Remove (child))
				child.Parent = null;
		}

		public virtual void RemoveAllViews ()
		{
			foreach (var child in _children)
				child.Parent = null;
			_children.Clear ();
		}

		internal override View FindViewTraversal (int id)
		{
			return base.FindViewTraversal (id) ?? _children.Select (c => c.FindViewTraversal (id)).FirstOrDefault (v => v != null);
		}
	}

	/// <summary>
	/// Builds a view tree from Resources/layout/NAME.xml: a plain element name is a widget of this
	/// stand-in, a dotted one a class of the app (namespace in any case); android:id, text,
	/// visibility, enabled and checked are applied.
	/// </summary>
	public class LayoutInflater : Java.Lang.Object
	{
		readonly Context _context;

		public LayoutInflater (Context context) { _context = context; }

		public View Inflate (int resource, ViewGroup root) { return Inflate (resource, root, root != null); }

		public View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			var xml = XDocument.Load (_context.Resources.XmlPath (resource, "layout")).Root;
			if (xml.Name.LocalName == "merge") {
				AddChildren (root, xml);
				return root;
			}
			var view = Build (xml);
			if (attachToRoot && root != null) {
				root.AddView (view);
				return root;
			}
			return view;
		}

		View Build (XElement e)
		{
			var attrs = e.Attributes ().ToDictionary (a => a.Name.LocalName, a => a.Value);
			var type = FindType (e.Name.LocalName);
			var view = (View)Activator.CreateInstance (type, _context, new XmlAttributeSet (attrs));
			var res = _context.Resources;
			if (attrs.TryGetValue ("id", out var id))
				view.Id = res.IdOf (id);
			if (attrs.TryGetValue ("visibility", out var vis))
				view.Visibility = vis == "gone" ? ViewStates.Gone : vis == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			if (attrs.TryGetValue ("enabled", out var enabled))
				view.Enabled = enabled == "true";
			if (view is Android.Widget.TextView tv && attrs.TryGetValue ("text", out var text))
				tv.Text = res.Text (text);
			if (view is Android.Widget.CompoundButton cb && attrs.TryGetValue ("checked", out var chk))
				cb.Checked = chk == "true";
			if (view is ViewGroup group)
				AddChildren (group, e);
			return view;
		}

		void AddChildren (ViewGroup group, XElement e)
		{
			foreach (var child in e.Elements ())
				group.AddView (Build (child));
		}

		static Type FindType (string name)
		{
			if (!name.Contains ('.'))
				return typeof (View).Assembly.GetType ("Android.Widget." + name) ?? typeof (View).Assembly.GetType ("Android.Views." + name);
			return AppDomain.CurrentDomain.GetAssemblies ().SelectMany (a => a.GetTypes ())
				.First (t => string.Equals (t.FullName, name, StringComparison.OrdinalIgnoreCase));
		}
	}

	public interface IMenuItem
	{
		int ItemId { get; }
		string Title { get; }
	}

	public interface IMenu
	{
		IMenuItem FindItem (int id);
		int Size ();
		IMenuItem GetItem (int index);
	}

	public class MenuItem : Java.Lang.Object, IMenuItem
	{
		public MenuItem (int itemId, string title) { ItemId = itemId; Title = title; }
		public int ItemId { get; }
		public string Title { get; }
	}

	public class Menu : Java.Lang.Object, IMenu
	{
		internal readonly List<IMenuItem> Items = new List<IMenuItem> ();
		public Menu (Context context) { }
		public IMenuItem FindItem (int id) { return Items.FirstOrDefault (i => i.ItemId == id); }
		public int Size () { return Items.Count; }
		public IMenuItem GetItem (int index) { return Items [index]; }
	}

	/// <summary>Adds the items of Resources/menu/NAME.xml (android:id, android:title).</summary>
	public class MenuInflater : Java.Lang.Object
	{
		readonly Context _context;
		public MenuInflater (Context context) { _context = context; }

		public void Inflate (int menuRes, IMenu menu)
		{
			var res = _context.Resources;
			// Every top-level element becomes one item, a group included, and an item without
			// android:id throws; Android reads the items inside groups and gives an item without
			// an id the id 0.
			foreach (var item in XDocument.Load (res.XmlPath (menuRes, "menu")).Root.Elements ()) {
				var attrs = item.Attributes ().ToDictionary (a => a.Name.LocalName, a => a.Value);
				attrs.TryGetValue ("title", out var title);
				((Menu)menu).Items.Add (new MenuItem (res.IdOf (attrs ["id"]), res.Text (title)));
			}
		}
	}

	public class ActionMode : Java.Lang.Object
	{
		readonly Activity _activity;
		readonly ICallback _callback;

		internal ActionMode (Activity activity, ICallback callback)
		{
			_activity = activity;
			_callback = callback;
			Menu = new Menu (activity);
			MenuInflater = new MenuInflater (activity);
		}

		public IMenu Menu { get; }
		public MenuInflater MenuInflater { get; }
		public string Title { get; private set; }
		internal event Action Finished;

		public void SetTitle (int resId) { Title = _activity.Resources.GetString (resId); }

		/// <summary>A tap on one of the mode's menu items.</summary>
		public bool PerformItem (int itemId) { return _callback.OnActionItemClicked (this, Menu.FindItem (itemId)); }

		public void Finish ()
		{
			if (_activity.CurrentActionMode != this)
				return;
			_activity.CurrentActionMode = null;
			_callback.OnDestroyActionMode (this);
			Finished?.Invoke ();
		}

		public interface ICallback
		{
			bool OnActionItemClicked (ActionMode mode, IMenuItem item);
			bool OnCreateActionMode (ActionMode mode, IMenu menu);
			void OnDestroyActionMode (ActionMode mode);
			bool OnPrepareActionMode (ActionMode mode, IMenu menu);
		}
	}

	[Flags]
	public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, PointerDown = 5, PointerUp = 6, Mask = 0xff }

	public class MotionEvent : Java.Lang.Object
	{
		public MotionEvent (MotionEventActions action, float x, float y) { Action = action; RawX = x; RawY = y; }
		public MotionEventActions Action { get; }
		public float RawX { get; }
		public float RawY { get; }
		/// <summary>
		/// This is the same as RawX here; on Android GetX is relative to the view and RawX to the
		/// screen.
		/// </summary>
		public float GetX () { return RawX; }
		public float GetY () { return RawY; }
	}

	public class ScaleGestureDetector : Java.Lang.Object
	{
		readonly IOnScaleGestureListener _listener;
		public ScaleGestureDetector (Context context, IOnScaleGestureListener listener) { _listener = listener; }
		public float ScaleFactor { get; private set; } = 1f;
		public float FocusX { get; private set; }
		public float FocusY { get; private set; }
		/// <summary>
		/// This ignores the event and never calls OnScale, so ScaleFactor stays 1; Android's
		/// detector follows two-finger gestures and reports them to the listener.
		/// </summary>
		public bool OnTouchEvent (MotionEvent e) { return false; }

		public interface IOnScaleGestureListener
		{
			bool OnScale (ScaleGestureDetector detector);
		}

		public class SimpleOnScaleGestureListener : Java.Lang.Object, IOnScaleGestureListener
		{
			public virtual bool OnScale (ScaleGestureDetector detector) { return false; }
		}
	}

	public class GestureDetector : Java.Lang.Object
	{
		public event EventHandler DoubleTap;
		/// <summary>A double tap, as the screen would report it.</summary>
		public void PerformDoubleTap () { DoubleTap?.Invoke (this, EventArgs.Empty); }
		/// <summary>
		/// The listener is dropped, so none of its callbacks runs; Android's detector calls them
		/// from OnTouchEvent.
		/// </summary>
		public GestureDetector (SimpleOnGestureListener listener) { }
		public bool OnTouchEvent (MotionEvent e) { return false; }

		public class SimpleOnGestureListener : Java.Lang.Object
		{
		}
	}
}

namespace Android.Views
{
	public enum SoftInput { AdjustUnspecified = 0, AdjustResize = 0x10, AdjustPan = 0x20 }

	/// <summary>The window of an activity or dialog: its layout and keyboard mode are kept.</summary>
	public class Window : Java.Lang.Object
	{
		public SoftInput SoftInputMode { get; private set; }
		public int Width { get; private set; }
		public int Height { get; private set; }
		public void SetSoftInputMode (SoftInput mode) { SoftInputMode = mode; }
		public void SetLayout (int width, int height) { Width = width; Height = height; }
	}
}

namespace Android.Views.InputMethods
{
	public enum ImeAction { None = 1, Go = 2, Done = 6 }

	/// <summary>There is no soft keyboard here, so hiding it has nothing to do.</summary>
	public class InputMethodManager : Java.Lang.Object
	{
		public bool HideSoftInputFromWindow (Java.Lang.Object windowToken, int flags) { return false; }
	}
}
