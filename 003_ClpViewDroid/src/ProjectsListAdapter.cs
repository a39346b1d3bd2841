/*
 * Supplies the project chooser ListView from ProjectChooserVM.Projects, one row per project. A
 * project whose IsLoading is set gets the loading layout; every other project gets the normal
 * layout. ViewTypeCount and GetItemViewType make Android hand back recycled views only for the
 * matching layout.
 */
using Android.Widget;
using ClpViewModel.ProjectChooser;
using Android.Views;
using Android.App;
using Java.Lang;

namespace ClpView.Droid
{
    public class ProjectsListAdapter : BaseAdapter
    {
        private const int NORMAL_CELL_TYPE = 0;
        private const int LOADING_CELL_TYPE = 1;
        private readonly ProjectChooserVM _vm;
        private Fragment _fragment;

        public ProjectsListAdapter(Fragment fragment, ProjectChooserVM vm)
        {
            _fragment = fragment;
            _vm = vm;
        }

        public override Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override int ViewTypeCount { get { return 2; } }
        public override int GetItemViewType(int position)
        {
            var vm = _vm.Projects[position];
            return vm.IsLoading ? LOADING_CELL_TYPE : NORMAL_CELL_TYPE;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var vm = _vm.Projects[position];
            // This choice must agree with GetItemViewType, because a convertView is reused without
            // checking which layout it holds.
            var resource = vm.IsLoading ? Resource.Layout.ProjectChooserLoadingCell : Resource.Layout.ProjectChooserCell;
            var view = convertView?? _fragment.Activity.LayoutInflater.Inflate(resource, null);

            // Loading rows get no binding; normal rows are rebound on every call so a recycled
            // view shows its current project.
            if (!vm.IsLoading) 
                ProjectChooserCellController.InitializeCell (view, vm, _fragment.Resources);

            return view;
        }

        public override int Count
        {
            get { return _vm.Projects.Count; }
        }
    }
}
