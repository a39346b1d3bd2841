/*
 * Binds list rows to milled-part summary items. InitializeCell runs once for each newly inflated
 * row and wires the checkbox click. UpdateCell runs on every bind; it sets the row's fields and
 * stores the current item on the checkbox Tag through MilledVMWrapper. Because the Tag is replaced
 * on each bind, a recycled row toggles whichever item it currently shows.
 */
using Android.Widget;
using ClpViewModel.Parts;
using Android.Views;
using Java.Lang;


namespace ClpView.Droid
{

    /// <summary>
    /// Derives from Java.Lang.Object because a view's Tag must be a Java object; it carries the
    /// managed item to the click handler.
    /// </summary>
    public class MilledVMWrapper : Object
    {
        public MilledPartSummaryItem VM { get; set; }
    }

    public class MilledPartSummaryCellController
    {
        public static void InitializeCell (View view)
        {
            var checkbox = view.FindViewById<ToggleButton> (Resource.Id.checkbox);
            checkbox.Click += (sender, e) => {
                // The item is read from the Tag when the click happens, not captured here, because
                // a recycled row may have been rebound since InitializeCell ran.
                var wrapper = checkbox.Tag as MilledVMWrapper;
                wrapper.VM.ToggleChecked ();
            };

            // Prevents the whole row from receiving the same event
            checkbox.Focusable = false;
        }

        public static void UpdateCell (View view, MilledPartSummaryItem vm)
        {
            var checkbox = view.FindViewById<ToggleButton> (Resource.Id.checkbox);
            // Set on every bind so that a recycled row does not keep the previous item's checked
            // state.
            checkbox.Checked = vm.IsChecked;
            checkbox.Tag = new MilledVMWrapper () { VM = vm };

            view.FindViewById<PartNumTextView> (Resource.Id.tv_partNum).Text = vm.PartNum;
            view.FindViewById<TextView> (Resource.Id.tv_desc).Text = vm.Description;
            view.FindViewById<CompoundDimLabel> (Resource.Id.tv_dimension).Args = vm.DimensionArgs;
            view.FindViewById<TextView> (Resource.Id.tv_matlTotalQty).Text = vm.FormattedQty;
        }
    }
}
