/*
 * Tags cell views with their style so adapters can test which layout a recycled view holds; a null
 * view, or a tag of another type, never matches any style.
 */
using Android.Views;
using Java.Lang;

// Identifies the type of a BillOfDocuments cell.
namespace ClpView.Droid
{
	public class BDCellTag : Object
	{
		public BDCellStyle Style { get; set; }

		public BDCellTag()
		{
		}

		public static bool IsDimLabelCell(View view)
		{
			if (view == null)
				return false;

			var tag = view.Tag as BDCellTag;
			if (tag == null)
				return false;

			return tag.Style == BDCellStyle.DimLabelCell;
		}

		public static bool IsNumericLabelCell(View view)
		{
			if (view == null)
				return false;

			var tag = view.Tag as BDCellTag;
			if (tag == null)
				return false;

			return tag.Style == BDCellStyle.NumericLabelCell;
		}
	}
}
