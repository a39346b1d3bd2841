using Android.Util;
using Android.Views;
using Android.Widget;
using ClpViewModel.Diagrams;
using System;

namespace ClpView.Droid
{
	public static class ThumbnailCellController
	{
		/// <summary>
		/// Thumbnail heights in dp. Softgoods get 70 and other classes get 40. At density 2.0 these
		/// are 140 and 80 px.
		/// </summary>
		const float SG_HEIGHT = 70;
		const float DL_HEIGHT = 40;

		public static void InitializeCell(View view)
		{
			var cbDone = view.FindViewById<TristateCheckbox> (Resource.Id.cbDone);
			// Reads the view model from the tag on each click, so a recycled cell toggles the view
			// model it currently shows.
			cbDone.Click += (sender, e) => {
				cbDone.TransitionState ();
			    ((ThumbnailVMWrapper)cbDone.Tag).VM.ToggleChecked ();
			};
			// Lets the list row still receive child clicks while the row holds a checkbox.
			cbDone.Focusable = false;
		}

		public static void UpdateCell(View view, ThumbnailVM vm, Android.Content.Res.Resources resources)
		{
			/// Set diagram view size based on mat class ...
			var diagramVw = view.FindViewById<ThumbnailDiagramView> (Resource.Id.diagramVw);
			var desiredHeight = (int)TypedValue.ApplyDimension (ComplexUnitType.Dip, 
			                                                    vm.MatClass == ClpCore.Materials.MaterialClass.Softgoods ? SG_HEIGHT : DL_HEIGHT,
			                                                    resources.DisplayMetrics);
			// The container and the diagram must share the height, or the thumbnail is clipped or
			// padded.
			diagramVw.LayoutParameters.Height = desiredHeight;
			var diagramContainer = view.FindViewById<LinearLayout> (Resource.Id.diagramContainer);
			diagramContainer.LayoutParameters.Height = desiredHeight;

			/// Set diagram number and qty label ...
			var tvDiagramNum = view.FindViewById<TextView> (Resource.Id.tvDiagramNum);
			tvDiagramNum.Text = vm.DiagramNumber;
			var tvDiagramQty = view.FindViewById<TextView> (Resource.Id.tvDiagramQty);
			tvDiagramQty.Text = String.Format ("x{0}", vm.Stack.Count);

			/// Set checkbox ...
			var cbDone = view.FindViewById<TristateCheckbox> (Resource.Id.cbDone);
			cbDone.IsChecked = vm.IsDone;
			// We need to put a VM reference to the checkbox for our click handler.
			// A view's tag must be a Java object, so the VM is wrapped.
			cbDone.Tag = new ThumbnailVMWrapper{ VM = vm };
			
			// Needed for the changed heights to take effect on a recycled cell.
			view.RequestLayout ();
			UpdateDiagramThumbnail (diagramVw, vm);
		}

		private static void UpdateDiagramThumbnail(ThumbnailDiagramView diagramVw, ThumbnailVM vm)
		{
			// Width and Height may still be 0 before the first layout, or may keep the old size
			// from the previous use of the cell.
			vm.OnViewSizeChanged (new ClpViewModel.Utility.BDSize(diagramVw.Width, diagramVw.Height));
			diagramVw.VM = vm;
		}
	}

	/// <summary>
	/// Little helper class that wraps a ThumbnailVM so it can be stored in a view's tag.
	/// </summary>
	public class ThumbnailVMWrapper : Java.Lang.Object
	{
		public ThumbnailVM VM { get; set;}
	}
}
