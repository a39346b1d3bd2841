/*
 * Writes a project summary into a chooser row: check-mark visibility, name, date detail in a
 * mode-dependent color, total cost, second detail and diagram count.
 */
using Android.Views;
using Android.Widget;
using Android.Graphics;
using ClpViewModel.ProjectChooser;
using Android.Content.Res;
namespace ClpView.Droid
{
	public static class ProjectChooserCellController
	{
		/// <summary>
		/// Runs on every bind of a non-loading row, recycled or new, so every field is set
		/// unconditionally. Invisible, unlike Gone, keeps the check mark's space, so the row layout
		/// does not shift.
		/// </summary>
		static public void InitializeCell(View view, ProjectSummaryVM vm, Resources resources)
		{
			// Which is hidden/visible
            view.FindViewById<ImageView>(Resource.Id.imgCheck).Visibility = vm.IsSelected ? ViewStates.Visible : ViewStates.Invisible;

			// Title line
			view.FindViewById<TextView>(Resource.Id.tv_projectName).Text = vm.ProjectName;
			var tvCreationDate = view.FindViewById<TextView>(Resource.Id.tv_creationDate);
			tvCreationDate.Text = vm.Detail1;
            // Red in FirstTimePopupState and gray otherwise; it is set both ways because a
            // recycled view keeps its last color.
            Color color = resources.GetColor(vm.DisplayMode == ClpViewModel.ProjectChooser.ProjectSummaryDisplayMode.FirstTimePopupState ? Resource.Color.red : Resource.Color.gray);
			tvCreationDate.SetTextColor(color);

			// Cost line
			view.FindViewById<TextView>(Resource.Id.tv_totalCost).Text = vm.TotalCostText;
			view.FindViewById<TextView>(Resource.Id.tv_projectDetail1).Text = vm.Detail2;

			// Diagrams count line
			view.FindViewById<TextView>(Resource.Id.tv_projectDetail2).Text = vm.DiagramsCountText;
		}
	}
}
