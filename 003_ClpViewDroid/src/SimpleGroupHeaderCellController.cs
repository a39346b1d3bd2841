/*
 * Sets the header text of a simple group-header cell, either from a string resource id or from a
 * literal string.
 */
using Android.Views;
using Android.Widget;

namespace ClpView.Droid
{
	public static class SimpleGroupHeaderCellController
	{
		public static void UpdateCell(View view, int stringId)
		{
			var tv = view.FindViewById<TextView>(Resource.Id.TextViewSimpleGroupHeader);
			tv.SetText(stringId);
		}

		public static void UpdateCell(View view, string text)
		{
			var tv = view.FindViewById<TextView>(Resource.Id.TextViewSimpleGroupHeader);
			tv.Text = text;
		}
	}
}
