/*
 * Shows the details of one labor or material part as a list. NewInstance packs the part index and
 * style into the arguments, and OnCreate reads them back, fetches the matching detail item from
 * the shared parts root view model and builds the adapter. OnCreateView then binds that adapter to
 * the list and sets the action-bar title.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using ClpCore.Parts;
using ClpViewModel.Parts;
using Android.Content;

namespace ClpView.Droid
{
	public class NonMilledPartDetailFragment : Fragment
	{
		#region Fields

		// State
		int _partIndex;
		PartStyle _style;

		// VMs
		PartsRootVM _rootVM;
		NonMilledPartDetailItem _vm;

		// Views
		ListView _lvDetails;

		// Adapters
		NonMilledPartDetailsListAdapter _adapter;

		#endregion

		// Constructors

		public NonMilledPartDetailFragment()
		{
		}

		public static NonMilledPartDetailFragment NewInstance(int partIndex, PartStyle style)
		{
			var args = new Bundle();
			args.PutInt("PartIndex", partIndex);
			args.PutInt("PartStyle", (int)style);
			return new NonMilledPartDetailFragment { Arguments = args };
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// The fragment is retained across configuration changes, so the view model and adapter
			// built here survive and OnCreateView reuses them.
			this.RetainInstance = true;
			_rootVM = IocHelper.Resolve().PartsRootVM;

			// read arguments
			_partIndex = Arguments.GetInt("PartIndex");
			// A missing style argument falls back to the enum value 0.
			_style = (PartStyle)Arguments.GetInt("PartStyle", 0);

			_vm = _rootVM.GetNonMilledDetailItem(_partIndex, _style);

			_adapter = new NonMilledPartDetailsListAdapter(this, _vm);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			View layout = inflater.Inflate(Resource.Layout.fragment_non_milled_part_detail, container, false);
			base.Activity.ActionBar.Title = _style == PartStyle.Labor ? "Labor Details" : "Item Details";

			_lvDetails = layout.FindViewById<ListView>(Resource.Id.non_milled_part_detail_list);
			_lvDetails.Adapter = _adapter;
			_lvDetails.ChoiceMode = ChoiceMode.None;
			return layout;
		}
	} // end class NonMilledPartDetailFragment
} // end namespace ClpView.Droid
