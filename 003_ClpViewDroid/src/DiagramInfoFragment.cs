using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ClpViewModel.Diagrams;

namespace ClpView.Droid
{
	/// <summary>
	/// Lists both groups ("Stock" "Cut Style" "Slice Positions" "Parts") and each group's members
	/// with appropriate formatting.  Contain ListView, handles switches etc.  
	/// Android information fragments handles essentially all the bits from WinForms Slice Summary Form).
	/// </summary>
	public class DiagramInfoFragment : Android.App.Fragment
	{
		#region Private Members

		private const string KeyDiagramIndex = "diagram_index";
		private const string KeySelectedPartOrdinal = "sel_part_ordinal";

		private DiagramsRootVM _vm;
		private ExpandableListView _lvDetails;
		private DiagramInfoAdapter _adapter;

		#endregion

		#region Activity and View Override Methods

		//factory method
		public static DiagramInfoFragment NewInstance(int diagramIndex, uint selectedPartOrdinal)
		{
			var args = new Bundle();
			args.PutInt(KeyDiagramIndex, diagramIndex);
			// The uint is stored as a long so that values above int.MaxValue survive the Bundle;
			// OnCreate casts it back.
			args.PutLong(KeySelectedPartOrdinal, selectedPartOrdinal);
			return new DiagramInfoFragment { Arguments = args };
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			RetainInstance = true; //for the standard views, this means REALLY retain; all instance state, button state etc.
			_vm = IocHelper.Resolve().DiagramsRootVM;

			var diagramIndex = Arguments.GetInt(KeyDiagramIndex);
			var selOrdinal = (uint)Arguments.GetLong(KeySelectedPartOrdinal);

			var context = _vm.GetDetailDiagramContext(diagramIndex, selOrdinal);
			var diagram = context.DiagramVM;
			_adapter = new DiagramInfoAdapter(this, diagram);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			var root = inflater.Inflate(Resource.Layout.diagram_info_page, container, attachToRoot: false);

			//embedded fragments cannot show the base layout, we need to install these
			Activity.ActionBar.Show();
			// Enables Up navigation, which is then handled in OnOptionsItemSelected through
			// Android.Resource.Id.Home.
			Activity.ActionBar.SetDisplayHomeAsUpEnabled(true);
			SetHasOptionsMenu(true);
			Activity.ActionBar.SetTitle(Resource.String.slice_info_title);

			_lvDetails = root.FindViewById<ExpandableListView>(Resource.Id.DiagramInfoList);
			_lvDetails.SetAdapter(_adapter);
			// ChoiceMode.None stops taps from leaving a highlight on the list items.
			_lvDetails.ChoiceMode = ChoiceMode.None;  //no selection (blue highlight) on the list elements

			// Every group starts expanded.
			ListViewUtility.ExpandAll(_lvDetails, _adapter);

			return root;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			var itemId = item.ItemId;

			//we've changed which screen we're showing, don't leave the slice info list open too.
			if (itemId == Android.Resource.Id.Home)
			{
				Dismiss();
				return true;
			}
			return base.OnOptionsItemSelected(item);
		}


		private void Dismiss()
		{
			// Closing pops the back stack, so this fragment must have been added through a
			// transaction that was put on the back stack.
			FragmentManager.PopBackStack();
		}

		#endregion
	}
}
