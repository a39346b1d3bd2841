using Android.App;

namespace ClpView.Droid
{
	/// <summary>The BOM tab of RootTabsActivity. Its summary and detail lists come with the BOM screen's work.</summary>
	public class BomSummaryFragment : Fragment
	{
	}
}
