/*
 * Shows the BOM summary as an expandable list fed straight from the shared BomRootVM. OnCreate
 * runs once for the retained fragment and builds the adapter. Each OnCreateView wires a fresh list
 * to that adapter, registers the fragment as the view model's view and asks for an update;
 * OnDestroyView unregisters it. The view model calls back through IBomRootView to rerun Update on
 * the UI thread, to close the detail dialog, or to reload the list. The adapter reads sections and
 * materials by position on every bind.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using ClpViewModel.Bom;

namespace ClpView.Droid
{
	/// <summary>
	/// The BOM tab of RootTabsActivity: one group per material class, one row per material with its
	/// total cost. Tapping a material with detail shows its line items in a BomDetailFragment.
	/// </summary>
	public class BomSummaryFragment : Fragment, IBomRootView
	{
		private const string DETAIL_TAG = "BomDetail";
		BomRootVM _vm;
		BomSummaryAdapter _adapter;
		ExpandableListView _lvSummary;

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// A retained fragment survives when its activity is re-created, so OnCreate runs only
			// once, and with it the view model lookup and the adapter's creation.
			RetainInstance = true;
			_vm = IocHelper.Resolve().BomRootVM;
			_adapter = new BomSummaryAdapter(this, _vm);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			var v = inflater.Inflate(Resource.Layout.BomSummary, container, false);
			// The list view is new with each view, so this field and its adapter binding are set
			// again every time.
			_lvSummary = v.FindViewById<ExpandableListView>(Resource.Id.lvBomSummary);
			_lvSummary.SetAdapter(_adapter);
			_lvSummary.ChildClick += (sender, e) => {
				// The adapter also shows Sections by position, so the tapped positions index the
				// same item.
				var item = _vm.Sections[e.GroupPosition].MatItems[e.ChildPosition];
				if (item.HasDetail)
					BomDetailFragment.NewInstance(item.MatName).Show(FragmentManager, DETAIL_TAG);
			};
			// Update calls back into PopToRoot and ReloadSummaryTable, so the view is attached first.
			_vm.ViewDidLoad(this);
			_vm.Update();
			return v;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
			_vm.ViewDidUnload();
		}

		#region IBomRootView

		public void CallUpdateOnMainThread()
		{
			// Update may be requested from another thread, so it is run on the UI thread, since it
			// calls back into the view.
			Activity.RunOnUiThread(() => {
				_vm.Update();
			});
		}

		/// <summary>Closes a shown line item detail, so the summary is on top again.</summary>
		public void PopToRoot()
		{
			(FragmentManager.FindFragmentByTag(DETAIL_TAG) as DialogFragment)?.Dismiss();
		}

		public void ReloadSummaryTable()
		{
			_adapter.NotifyDataSetChanged();
			// Every group is expanded again after each reload, so no section stays collapsed.
			for (int i = 0; i < _adapter.GroupCount; i++)
				_lvSummary.ExpandGroup(i);
		}

		#endregion
	}

	/// <summary>Groups are BomRootVM's sections; children are their materials.</summary>
	public class BomSummaryAdapter : BaseExpandableListAdapter
	{
		private readonly Fragment _fragment;
		private readonly BomRootVM _vm;

		public BomSummaryAdapter(Fragment fragment, BomRootVM vm)
		{
			_fragment = fragment;
			_vm = vm;
		}

		public override int GroupCount { get { return _vm.Sections.Count; } }
		public override int GetChildrenCount(int groupPosition) { return _vm.Sections[groupPosition].MatItems.Count; }
		/// <summary>
		/// There are no item objects; the views are built from the view model by position instead.
		/// </summary>
		public override Java.Lang.Object GetGroup(int groupPosition) { return null; }
		public override Java.Lang.Object GetChild(int groupPosition, int childPosition) { return null; }
		public override long GetGroupId(int groupPosition) { return groupPosition; }
		public override long GetChildId(int groupPosition, int childPosition) { return childPosition; }
		/// <summary>
		/// The ids are positions, which shift when the sections change.
		/// </summary>
		public override bool HasStableIds { get { return false; } }
		public override bool IsChildSelectable(int groupPosition, int childPosition) { return true; }

		public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			// A recycled header is reused as it is, and only its text is set anew.
			var view = convertView ?? _fragment.Activity.LayoutInflater.Inflate(Resource.Layout.SimpleGroupHeaderCell, null);
			SimpleGroupHeaderCellController.UpdateCell(view, _vm.Sections[groupPosition].MatType);
			return view;
		}

		public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
		{
			var item = _vm.Sections[groupPosition].MatItems[childPosition];
			var view = convertView ?? _fragment.Activity.LayoutInflater.Inflate(Resource.Layout.BomSummaryCell, null);
			view.FindViewById<TextView>(Resource.Id.bomMatName).Text = item.MatName;
			view.FindViewById<TextView>(Resource.Id.bomMatCost).Text = item.TotalCost.ToString("C");
			return view;
		}
	}
}
