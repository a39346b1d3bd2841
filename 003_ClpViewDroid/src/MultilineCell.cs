/*
 * Fills the two text views of a multiline label/value cell and tags it MultilineCell; unlike the
 * dimension cells, it leaves the background colour unchanged.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using ClpCore.Formatting;

namespace ClpView.Droid
{
	public static class MultilineCell
	{
		public static void UpdateCell(View view, string label, string value)
		{
			var tvLabel = view.FindViewById<TextView>(Resource.Id.multiline_label);
			var tvValue = view.FindViewById<TextView>(Resource.Id.multiline_value);

			tvLabel.Text = label;
			tvValue.Text = value;

			view.Tag = new BDCellTag { Style = BDCellStyle.MultilineCell };
		}
	}
}
