using Android.Widget;

namespace ClpView.Droid
{
	/// <summary>
	/// Toggle buttons that stand side by side as one segmented control: the owner sets each one's
	/// state, and only the selected one is on.
	/// </summary>
	public static class SegmentToggleButtonHelper
	{
		public static void SetState (ToggleButton button, bool isSelected)
		{
			button.Checked = isSelected;
		}
	}
}
