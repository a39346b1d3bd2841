/*
 * Fills a label-and-dimension cell, taking the value either as ready text or as formatting args
 * for the compound label. It paints the cell white and tags it so BDCellTag.IsDimLabelCell accepts
 * it for reuse.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using ClpCore.Formatting;

namespace ClpView.Droid
{
	public static class DimLabelCell
	{
		public static void UpdateCell(View view, string label, string value)
		{
			var tvLabel = view.FindViewById<TextView>(Resource.Id.dim_label);
			var cdl = view.FindViewById<CompoundDimLabel>(Resource.Id.dim);

			tvLabel.Text = label;
			cdl.Text = value;
			view.SetBackgroundColor(Color.White);

			// The tag is replaced on each update, so a view inflated for another style is retagged
			// here.
			view.Tag = new BDCellTag { Style = BDCellStyle.DimLabelCell };
		}

		public static void UpdateCell(View view, string label, DimensionLabelArgs args)
		{
			var tvLabel = view.FindViewById<TextView>(Resource.Id.dim_label);
			var cdl = view.FindViewById<CompoundDimLabel>(Resource.Id.dim);

			tvLabel.Text = label;
			cdl.Args = args;
			view.SetBackgroundColor(Color.White);

			view.Tag = new BDCellTag { Style = BDCellStyle.DimLabelCell };
		}
	}
}
