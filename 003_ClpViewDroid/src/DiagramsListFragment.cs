/*
 * Hosts the expandable diagrams list and acts as the view for the diagrams view model. The
 * fragment is retained, so the model and adapter made in OnCreate survive while the list view is
 * rebuilt in each OnCreateView. The view registration and preference subscription made there are
 * undone in OnDestroyView. Tapping a thumbnail opens the detail activity for that diagram.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ClpModel;
using ClpViewModel.Diagrams;
using System;

namespace ClpView.Droid
{
	class DiagramsListFragment : Fragment, IDiagramsRootView
	{
		DiagramsRootVM _vm;
		DiagramsListAdapter _diagramsAdapter;
		ExpandableListView _lvDiagrams;

		public DiagramsListFragment ()
		{
		}
		
		public override void OnCreate(Bundle savedInstanceState) {
			base.OnCreate (savedInstanceState);
			// Keeps this instance across configuration changes, so OnCreate runs once and the
			// model and adapter are reused by every new view.
			RetainInstance = true;
			_vm = IocHelper.Resolve().DiagramsRootVM;
			_diagramsAdapter = new DiagramsListAdapter (this, _vm);
		}
		
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			base.OnCreateView (inflater, container, savedInstanceState);
			var v = inflater.Inflate (Resource.Layout.DiagramsListFragment, container, false);
			_lvDiagrams = v.FindViewById<ExpandableListView> (Resource.Id.lvDiagrams);
			_lvDiagrams.SetAdapter (_diagramsAdapter);
			_lvDiagrams.ChoiceMode = ChoiceMode.Single;
			_lvDiagrams.ChildClick += (sender, e) => {
				DiagramSelected(e);
			};
			// The view is registered with the model before the first Update runs.
			_vm.OnViewLoaded (this);
			_vm.Update ();

			UserPrefs.Instance.PrefsChanged += ReloadTable;

			return v;
		}

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
			_vm.OnViewUnloaded ();
			UserPrefs.Instance.PrefsChanged -= ReloadTable;
		}
		
		public void CallUpdateOnMainThread()
		{
			// Callers on other threads come through here; the model update itself runs on the UI
			// thread.
			Activity.RunOnUiThread (()=>{
				_vm.Update();
			});
		}
		
		public void ReloadTable()
		{
			_diagramsAdapter.NotifyDataSetChanged ();

			// Expands every group after each reload, including the lone placeholder group when the
			// model is empty.
			ExpandAll ();
		}

		public void PopToRoot()
		{
		}

		#region ExpandableListView methods

		private void ExpandAll()
		{
			for (int i = 0; i < _diagramsAdapter.GroupCount; i++)
				_lvDiagrams.ExpandGroup(i);
		}

		private void DiagramSelected(ExpandableListView.ChildClickEventArgs e)
		{
			var diagramIndex = _vm.GetIndexForGroupAndChild (e.GroupPosition, e.ChildPosition);
			// Opening from the list always selects part ordinal zero.
			uint partOrdinal = 0;

			var intent = new Android.Content.Intent (Activity, typeof(DetailDiagramActivity));
			intent.PutExtra (DetailDiagramFragment.DiagramIndexKey, diagramIndex);
			intent.PutExtra (DetailDiagramFragment.SelectedPartOrdinalKey, partOrdinal);
			StartActivity (intent);
		}

		#endregion
	}
}
