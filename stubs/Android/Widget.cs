// A stand-in of Android (Android.Widget): text, buttons, toggles, layouts, and lists that build
// their rows from the app's adapters; clicks, item clicks and checked changes call what the app set.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class TextView : View
	{
		public enum BufferType { Normal, Spannable, Editable }
		public Android.Views.InputMethods.ImeAction ImeOptions { get; set; }
		public void SetText (int resId) { Text = Context.Resources.GetString (resId); }
		public void SetText (Android.Text.ISpanned text, BufferType type) { TextFormatted = text; }
		/// <summary>
		/// This does nothing here; on Android the view is then kept to one line.
		/// </summary>
		public void SetSingleLine () { }
		public Android.Text.TextUtils.TruncateAt Ellipsize { get; set; }
		public float TextSize { get; private set; }
		/// <summary>
		/// The unit is ignored and the number kept as given; Android converts it, so TextSize is in
		/// pixels there (16 sp at ScaledDensity 2 gives 32).
		/// </summary>
		public void SetTextSize (Android.Util.ComplexUnitType unit, float size) { TextSize = size; }
		public TextView (Context context) : base (context) { }
		public TextView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public TextView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle) { }

		public string Text { get; set; } = string.Empty;
		public ISpanned TextFormatted { get { return new SpannedString (Text); } set { Text = value?.ToString () ?? string.Empty; } }
		public Color CurrentTextColor { get; private set; } = Color.Black;
		public TypefaceStyle TypefaceStyle { get; private set; }

		public event EventHandler<EditorActionEventArgs> EditorAction;

		/// <summary>The keyboard's action key (such as Done) pressed in this view.</summary>
		public bool OnEditorAction (Android.Views.InputMethods.ImeAction actionId)
		{
			var args = new EditorActionEventArgs (actionId);
			EditorAction?.Invoke (this, args);
			return args.Handled;
		}

		public void SetTextColor (Color color) { CurrentTextColor = color; }

		public class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs (Android.Views.InputMethods.ImeAction actionId) { ActionId = actionId; }
			public Android.Views.InputMethods.ImeAction ActionId { get; }
			public bool Handled { get; set; }
		}
		/// <summary>
		/// The typeface is dropped and only the style is kept, where Android applies the typeface.
		/// </summary>
		public void SetTypeface (Typeface tf, TypefaceStyle style) { TypefaceStyle = style; }
	}

	public class EditText : TextView
	{
		public EditText (Context context) : base (context) { }
		public EditText (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class Button : TextView
	{
		public Button (Context context) : base (context) { }
		public Button (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class CompoundButton : Button
	{
		bool _checked;

		public CompoundButton (Context context) : base (context) { }
		public CompoundButton (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public bool Checked {
			get { return _checked; }
			set {
				if (_checked == value)
					return;
				_checked = value;
				CheckedChange?.Invoke (this, new CheckedChangeEventArgs (value));
			}
		}

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		/// <summary>As on Android, a tap toggles the state before the click listeners run.</summary>
		public override bool PerformClick ()
		{
			if (Enabled)
				Checked = !Checked;
			return base.PerformClick ();
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs (bool isChecked) { IsChecked = isChecked; }
			public bool IsChecked { get; }
		}
	}

	public class ToggleButton : CompoundButton
	{
		public ToggleButton (Context context) : base (context) { }
		public ToggleButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class CheckBox : CompoundButton
	{
		public CheckBox (Context context) : base (context) { }
		public CheckBox (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class RadioButton : CompoundButton
	{
		public RadioButton (Context context) : base (context) { }
		public RadioButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class ImageView : View
	{
		public ImageView (Context context) : base (context) { }
		public ImageView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public ImageView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle) { }
	}

	public class ImageButton : ImageView
	{
		public ImageButton (Context context) : base (context) { }
		public ImageButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context) : base (context) { }
		public LinearLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	/// <summary>Checking one of its radio buttons unchecks the others.</summary>
	public class RadioGroup : LinearLayout
	{
		public RadioGroup (Context context) : base (context) { }
		public RadioGroup (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public override void AddView (View child)
		{
			base.AddView (child);
			// A button that is already checked when added does not uncheck the others, so two
			// buttons checked in layout XML both stay checked; Android's RadioGroup keeps only the
			// last one.
			if (child is RadioButton button)
				button.CheckedChange += (sender, e) => {
					for (int i = 0; e.IsChecked && i < ChildCount; i++)
						if (GetChildAt (i) is RadioButton other && other != button)
							other.Checked = false;
				};
		}
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout (Context context) : base (context) { }
		public RelativeLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public RelativeLayout (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle) { }
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout (Context context) : base (context) { }
		public FrameLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public enum ChoiceMode { None = 0, Single = 1, Multiple = 2, MultipleModal = 3 }

	public interface IListAdapter
	{
		int Count { get; }
		View GetView (int position, View convertView, ViewGroup parent);
		void RegisterDataSetObserver (Action onChanged);
	}

	/// <summary>The data-set observers that both adapter kinds notify.</summary>
	public abstract class ObservableAdapter : Java.Lang.Object
	{
		readonly List<Action> _observers = new List<Action> ();

		public void RegisterDataSetObserver (Action onChanged) { _observers.Add (onChanged); }
		public void NotifyDataSetChanged () { foreach (var o in _observers.ToList ()) o (); }
	}

	public abstract class BaseAdapter : ObservableAdapter, IListAdapter
	{
		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem (int position);
		public abstract long GetItemId (int position);
		public abstract View GetView (int position, View convertView, ViewGroup parent);
		public virtual int ViewTypeCount { get { return 1; } }
		public virtual int GetItemViewType (int position) { return 0; }
	}

	public interface IExpandableListAdapter
	{
		int GroupCount { get; }
		int GetChildrenCount (int groupPosition);
		View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
		View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
		void RegisterDataSetObserver (Action onChanged);
	}

	public abstract class BaseExpandableListAdapter : ObservableAdapter, IExpandableListAdapter
	{
		public abstract int GroupCount { get; }
		public abstract int GetChildrenCount (int groupPosition);
		public abstract Java.Lang.Object GetGroup (int groupPosition);
		public abstract Java.Lang.Object GetChild (int groupPosition, int childPosition);
		public abstract long GetGroupId (int groupPosition);
		public abstract long GetChildId (int groupPosition, int childPosition);
		public abstract bool HasStableIds { get; }
		public abstract View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
		public abstract View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
		public abstract bool IsChildSelectable (int groupPosition, int childPosition);
		public virtual int ChildTypeCount { get { return 1; } }
		public virtual int GetChildType (int groupPosition, int childPosition) { return 0; }
		public virtual int GroupTypeCount { get { return 1; } }
		public virtual int GetGroupType (int groupPosition) { return 0; }
	}

	public abstract class AdapterView : ViewGroup
	{
		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public event EventHandler<ItemClickEventArgs> ItemClick;

		/// <summary>A tap on a row.</summary>
		public bool PerformItemClick (int position)
		{
			// The id passed is the position, not the adapter's item id as on Android, and in a
			// choice mode the row's checked state is not toggled as Android does.
			ItemClick?.Invoke (this, new ItemClickEventArgs (this, GetChildAt (position), position, position));
			return ItemClick != null;
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}
	}

	public abstract class AbsListView : AdapterView
	{
		readonly HashSet<int> _checked = new HashSet<int> ();
		IMultiChoiceModeListener _multiChoiceListener;

		protected AbsListView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public ChoiceMode ChoiceMode { get; set; }
		public abstract int Count { get; }
		public int CheckedItemCount { get { return _checked.Count; } }

		public void SetMultiChoiceModeListener (IMultiChoiceModeListener listener) { _multiChoiceListener = listener; }
		public bool IsItemChecked (int position) { return _checked.Contains (position); }

		/// <summary>
		/// In MultipleModal mode the first checked row starts the action mode (as a long press does),
		/// and unchecking the last one finishes it.
		/// </summary>
		public void SetItemChecked (int position, bool value)
		{
			if (ChoiceMode == ChoiceMode.None)
				return;
			// Unchecking any row clears every check in Single mode; Android clears only when
			// checking a row or unchecking the one that is checked.
			if (ChoiceMode == ChoiceMode.Single)
				_checked.Clear ();
			var activity = (Activity)Context;
			if (ChoiceMode == ChoiceMode.MultipleModal && value && activity.CurrentActionMode == null && _multiChoiceListener != null) {
				var mode = new ActionMode (activity, _multiChoiceListener);
				activity.CurrentActionMode = mode;
				mode.Finished += _checked.Clear;
				_multiChoiceListener.OnCreateActionMode (mode, mode.Menu);
			}
			if (value)
				_checked.Add (position);
			else
				_checked.Remove (position);
			if (ChoiceMode == ChoiceMode.MultipleModal && activity.CurrentActionMode != null) {
				// The id argument is the position again, where Android passes the adapter's item
				// id.
				_multiChoiceListener.OnItemCheckedStateChanged (activity.CurrentActionMode, position, position, value);
				if (_checked.Count == 0)
					activity.CurrentActionMode.Finish ();
			}
		}

		public interface IMultiChoiceModeListener : ActionMode.ICallback
		{
			void OnItemCheckedStateChanged (ActionMode mode, int position, long id, bool @checked);
		}
	}

	/// <summary>Builds a row for every position of its adapter, again whenever the adapter changes.</summary>
	public class ListView : AbsListView
	{
		IListAdapter _adapter;

		public ListView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public IListAdapter Adapter {
			get { return _adapter; }
			set {
				_adapter = value;
				// An earlier adapter is not unregistered, so its changes still trigger rebuilds;
				// Android drops the old observer.
				value.RegisterDataSetObserver (Rebuild);
				Rebuild ();
			}
		}

		public override int Count { get { return _adapter?.Count ?? 0; } }

		protected virtual void Rebuild ()
		{
			RemoveAllViews ();
			// Every row is built, each with a null convertView, so the adapter never gets a view
			// to reuse; Android builds only the visible rows and recycles them.
			for (int i = 0; i < _adapter.Count; i++)
				AddView (_adapter.GetView (i, null, this));
		}
	}

	/// <summary>Rows are the groups' views, each followed by its children's when it is expanded.</summary>
	public class ExpandableListView : ListView
	{
		readonly HashSet<int> _expanded = new HashSet<int> ();
		readonly List<(int Group, int Child)> _rows = new List<(int, int)> ();
		IExpandableListAdapter _adapter;

		public ExpandableListView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public event EventHandler<ChildClickEventArgs> ChildClick;

		public override int Count { get { return _rows.Count; } }

		public void SetAdapter (IExpandableListAdapter adapter)
		{
			_adapter = adapter;
			adapter.RegisterDataSetObserver (Rebuild);
			Rebuild ();
		}

		public bool ExpandGroup (int groupPos)
		{
			bool added = _expanded.Add (groupPos);
			Rebuild ();
			return added;
		}

		public bool IsGroupExpanded (int groupPosition) { return _expanded.Contains (groupPosition); }

		/// <summary>A tap on a child row.</summary>
		public bool PerformChildClick (int groupPosition, int childPosition)
		{
			var view = GetChildAt (_rows.IndexOf ((groupPosition, childPosition)));
			// The id passed is the child position, not the adapter's GetChildId as on Android.
			var args = new ChildClickEventArgs (this, view, groupPosition, childPosition, childPosition);
			ChildClick?.Invoke (this, args);
			return args.Handled;
		}

		protected override void Rebuild ()
		{
			RemoveAllViews ();
			_rows.Clear ();
			if (_adapter == null)
				return;
			for (int g = 0; g < _adapter.GroupCount; g++) {
				bool expanded = _expanded.Contains (g);
				_rows.Add ((g, -1));
				AddView (_adapter.GetGroupView (g, expanded, null, this));
				int n = expanded ? _adapter.GetChildrenCount (g) : 0;
				for (int c = 0; c < n; c++) {
					_rows.Add ((g, c));
					AddView (_adapter.GetChildView (g, c, c == n - 1, null, this));
				}
			}
		}

		public class ChildClickEventArgs : EventArgs
		{
			public ChildClickEventArgs (ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id)
			{
				Parent = parent;
				ClickedView = clickedView;
				GroupPosition = groupPosition;
				ChildPosition = childPosition;
				Id = id;
			}

			public ExpandableListView Parent { get; }
			public View ClickedView { get; }
			public int GroupPosition { get; }
			public int ChildPosition { get; }
			public long Id { get; }
			public bool Handled { get; set; }
		}
	}
}
