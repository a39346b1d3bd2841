/*
 * Shows the detail page for one milled part inside the part pager. It looks up the part's view
 * model by index from the shared parts root, binds it to an image view and an expandable details
 * list, and keeps the list refreshed when user preferences change. Tapping the Diagrams row opens
 * the diagram screen with this part selected.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ClpViewModel.Parts;
using ClpViewModel.Diagrams;
using Fragment = Android.Support.V4.App.Fragment;

namespace ClpView.Droid
{
	public class MilledPartDetailFragment : Fragment
	{
		private int _partIndex;
		private PartsRootVM _rootVM;
		private MilledPartDetailItem _vm;

		private ExpandableListView _lvDetails;
		private MilledPartDetailsListAdapter _adapter;
		private SinglePartDetailImageView _partImg;

		/// <summary>
		/// The index travels in the arguments bundle, so it is still available if the framework
		/// recreates the fragment.
		/// </summary>
		public static MilledPartDetailFragment NewInstance(int partIndex)
		{
			var args = new Bundle();
			args.PutInt(PartDetailActivity.ARG_INDEX, partIndex);
			return new MilledPartDetailFragment { Arguments = args };
		}

		#region Overrides

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// A retained instance keeps the view model and adapter across configuration changes,
			// so this setup runs once, while OnCreateView may run again for each new view.
			RetainInstance = true;

			_rootVM = IocHelper.Resolve().PartsRootVM;
			_partIndex = Arguments.GetInt(PartDetailActivity.ARG_INDEX);
			_vm = _rootVM.GetMilledDetailItem(_partIndex);
			_adapter = new MilledPartDetailsListAdapter(this, _vm);

		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			var view = inflater.Inflate(Resource.Layout.PartDetailMilledFragment, container, false);

			Activity.ActionBar.Title = "Part Details";

			_partImg = view.FindViewById<SinglePartDetailImageView>(Resource.Id.partDetailFragmentImage);
			_partImg.VM = _vm;

			_lvDetails = view.FindViewById<ExpandableListView>(Resource.Id.partDetailsExpandableList);
			_lvDetails.SetAdapter(_adapter);
			_lvDetails.ChoiceMode = ChoiceMode.None;
			// Groups are expanded after the adapter is set, because ExpandAll reads the adapter's
			// group count.
			_lvDetails.ExpandAll(_adapter);

			_lvDetails.ChildClick += (sender, e) => { RowClicked(e); };

			// The subscription is made per created view and removed in OnDestroyView, so
			// subscribing and unsubscribing stay paired with the view's lifetime.
			ClpModel.UserPrefs.Instance.PrefsChanged += ReloadSummaryTable;

			return view;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
			ClpModel.UserPrefs.Instance.PrefsChanged -= ReloadSummaryTable;
		}

		#endregion Overrides

		/// <summary>
		/// NotifyDataSetChanged makes the list request its group and child views again, so they are
		/// refilled from the current view model values.
		/// </summary>
		public void ReloadSummaryTable()
		{
			_adapter.NotifyDataSetChanged();
		}

		void RowClicked(ExpandableListView.ChildClickEventArgs e)
		{
			if (_adapter.IsDiagramsRow(e.GroupPosition, e.ChildPosition))
			{
				int diagIndex = 0;		// Always the first diagram in the list
				var partOrdinal = _vm.Part.PartOrdinal;
				var intent = new Intent(Activity, typeof(DetailDiagramActivity));
				intent.PutExtra(DetailDiagramFragment.DiagramIndexKey, diagIndex); 
				// The ordinal is passed as a long extra, so the receiving side must read it as a
				// long.
				intent.PutExtra(DetailDiagramFragment.SelectedPartOrdinalKey, (long)partOrdinal); 
				this.StartActivity(intent);
			}
		}
	}
}
