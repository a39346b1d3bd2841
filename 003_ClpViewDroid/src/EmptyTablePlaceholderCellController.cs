/*
 * Sets the empty-table message on a newly inflated placeholder row; PartsListAdapter calls it only
 * when it inflates a new view.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;


namespace ClpView.Droid
{
	static public class EmptyTablePlaceholderCellController
	{
		static public void InitializeCell (View view)
		{
			var tv = view.FindViewById<TextView> (Resource.Id.emptyListMsgTv);
			tv.SetText(Resource.String.EmptyTableMessage);
		}
	}
}
