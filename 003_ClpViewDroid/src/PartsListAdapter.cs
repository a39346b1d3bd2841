/*
 * Supplies the parts summary ListView from PartsRootVM and picks one of three row layouts. When
 * the selected summary list is empty, Count reports a single row and that row shows the
 * placeholder. Otherwise every row uses the milled or the non-milled layout, chosen by
 * SelectedPartStyle. GetView reuses a recycled view, which Android supplies only for the same view
 * type. It initializes a newly inflated row once and rebinds data rows on every call.
 */
using Android.Widget;
using ClpViewModel.Parts;
using Android.Views;
using Android.App;
using Java.Lang;
using ClpCore.Parts;

namespace ClpView.Droid
{
    public class PartsListAdapter : BaseAdapter
    {
        private const int EMPTY_LIST_CELL_TYPE = 0;
        private const int MILLED_CELL_TYPE = 1;
        private const int NON_MILLED_CELL_TYPE = 2;
        private readonly PartsRootVM _vm;
        Fragment _fragment;

        public PartsListAdapter(Fragment fragment, PartsRootVM vm)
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
            // The position doubles as the row id, so ids are not stable when the list changes.
            return position;
        }

        /// <summary>
        /// Must equal the number of type constants; they run from 0 to 2 because Android requires
        /// view types below ViewTypeCount.
        /// </summary>
        public override int ViewTypeCount { get { return 3; } }

        public override int GetItemViewType(int position)
        {
            // The type depends on list-wide state, not on position, so all rows share one type at
            // any moment.
            if(_vm.RowsInSelectedSummaryList == 0) return EMPTY_LIST_CELL_TYPE;
            return _vm.SelectedPartStyle == PartStyle.Milled ? MILLED_CELL_TYPE : NON_MILLED_CELL_TYPE;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = null;
            switch(GetItemViewType(position))
            {
                case EMPTY_LIST_CELL_TYPE:
                    // The placeholder text never changes, so only a newly inflated view needs
                    // setup and no update step follows.
                    view = convertView ?? _fragment.Activity.LayoutInflater.Inflate(Resource.Layout.EmptyTablePlaceholderCell, null);
                    if (convertView == null)
                        EmptyTablePlaceholderCellController.InitializeCell(view);
                    break;

                case MILLED_CELL_TYPE:
                    // The item is fetched before the view is chosen, so every data row is rebound
                    // from the view model, whether its view is recycled or new.
                    var vmMilled = _vm.GetMilledSummaryItem(position);
                    view = convertView ?? _fragment.Activity.LayoutInflater.Inflate(Resource.Layout.MilledPartSummaryCellV2, null);
                    if (convertView == null)
                        MilledPartSummaryCellController.InitializeCell(view);
                    MilledPartSummaryCellController.UpdateCell(view, vmMilled);
                    break;

                case NON_MILLED_CELL_TYPE:
                    var vmNonMilled = _vm.GetNonMilledSummaryItem(position);
                    view = convertView ?? _fragment.Activity.LayoutInflater.Inflate(Resource.Layout.NonMilledPartSummaryCellV2, null);
                    if (convertView == null)
                        NonMilledPartSummaryCellController.InitializeCell(view);
                    NonMilledPartSummaryCellController.UpdateCell(view, vmNonMilled);
                    break;
            }

           
            return view;
        }

        public override int Count
        {
            // Example: with 0 rows Count is 1, for the placeholder; with 5 rows it is 5.
            get { return _vm.RowsInSelectedSummaryList == 0 ? 1: _vm.RowsInSelectedSummaryList; }
        }
    }
}
