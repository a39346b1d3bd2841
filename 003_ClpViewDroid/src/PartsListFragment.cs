/*
 * Hosts the parts summary list with three toggle buttons for picking the part style, and acts as
 * the view for the parts view model. The retained fragment makes the model and adapter once in
 * OnCreate, while the widgets and handlers are rebuilt for each view. The model registration and
 * preference subscription made in OnCreateView are undone in OnDestroyView. Row taps and style
 * picks go to the model, and ShowPartDetail opens the detail activity.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ClpCore.Parts;
using ClpModel;
using ClpViewModel.Parts;

namespace ClpView.Droid
{
	class PartsListFragment : Fragment, IPartsRootView
	{
		PartsRootVM _vm;
		PartsListAdapter _partsAdapter;
		ListView _lvParts;
		ToggleButton _tbMilled;
		ToggleButton _tbLabor;
		ToggleButton _tbOther;

		public PartsListFragment ()
		{
		}

		public override void OnCreate(Bundle savedInstanceState) {
			base.OnCreate (savedInstanceState);
			RetainInstance = true;
			_vm = IocHelper.Resolve().PartsRootVM;
			_partsAdapter = new PartsListAdapter (this, _vm);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			base.OnCreateView (inflater, container, savedInstanceState);
			var v = inflater.Inflate (Resource.Layout.PartsListFragment, container, false);
			_lvParts = v.FindViewById<ListView> (Resource.Id.lvParts);
			_lvParts.Adapter = _partsAdapter;
			// No checked state is kept; a tap is handed to the model as a summary row.
			_lvParts.ChoiceMode = ChoiceMode.None;
			_lvParts.ItemClick += (sender, e) => {
				PartSelected(e);
			};
			_tbMilled = v.FindViewById<ToggleButton> (Resource.Id.btnMilled);
			_tbLabor = v.FindViewById<ToggleButton> (Resource.Id.btnLabor);
			_tbOther = v.FindViewById<ToggleButton> (Resource.Id.btnOther);
			_tbMilled.Click += (sender, e) => {
				PartStyleSelected(PartStyle.Milled);
			};
			_tbLabor.Click += (sender, e) => {
				PartStyleSelected(PartStyle.Labor);
			};
			_tbOther.Click += (sender, e) => {
				// The Other button stands for PartStyle.Misc.
				PartStyleSelected(PartStyle.Misc);
			};
			_vm.ViewDidLoad (this);
			_vm.Update ();
			// The buttons start from the model's selection after its first update.
			UpdateMaterialStyleBtnState (_vm.SelectedPartStyle);

			UserPrefs.Instance.PrefsChanged += ReloadSummaryTable;

			return v;
		}

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
			_vm.ViewDidUnload ();
			UserPrefs.Instance.PrefsChanged -= ReloadSummaryTable;
		}

		/// <summary>
		/// Each button is on only if it matches selStyle, so at most one of the three is on.
		/// </summary>
		private void UpdateMaterialStyleBtnState(PartStyle selStyle){
			SegmentToggleButtonHelper.SetState (_tbMilled, PartStyle.Milled == selStyle);
			SegmentToggleButtonHelper.SetState (_tbLabor, PartStyle.Labor == selStyle);
			SegmentToggleButtonHelper.SetState (_tbOther, PartStyle.Misc == selStyle);
		}

		private void PartStyleSelected(PartStyle style){
			// The buttons change first, then the model hears of the new style.
			UpdateMaterialStyleBtnState (style);
			_vm.OnPartStyleSelected (style);
		}

		private void PartSelected(AdapterView.ItemClickEventArgs e){
			int summaryRow = e.Position;
			// The list position is used directly as the summary row index.
			_vm.OnSelectSummaryRow (summaryRow);
		}


		#region IPartsRootView

		public void CallUpdateOnMainThread()
		{
			Activity.RunOnUiThread (()=>{
				_vm.Update();
			});
		}

		public void ReloadSummaryTable()
		{
			// Only notifies the adapter; this flat list has no groups to expand.
			_partsAdapter.NotifyDataSetChanged ();
		}

		public void ShowPartDetail(PartStyle style, int summaryRow)
		{
			var intent = new Android.Content.Intent (Activity, typeof(PartDetailActivity));
			// The style is passed as its int value.
			intent.PutExtra (PartDetailActivity.ARG_INDEX, summaryRow);
			intent.PutExtra (PartDetailActivity.ARG_PART_STYLE, (int)style);
			StartActivity (intent);
		}

		public void PopToRoot()
		{
		}

		#endregion
	}
}
