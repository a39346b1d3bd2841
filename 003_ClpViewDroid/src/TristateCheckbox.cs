using Android.Content;
using ClpCore;
using Android.Util;
using Android.Widget;

namespace ClpView.Droid
{
	/// <summary>
	/// The done check box of the thumbnail cells and the done control. Its owner sets IsChecked from
	/// the view model and calls TransitionState on a tap, so a click does not toggle it by itself.
	/// </summary>
	public class TristateCheckbox : Button
	{
		public TristateCheckbox (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		public TristateBool IsChecked { get; set; }

		/// <summary>
		/// Moves to the next state: not done to done and back.
		/// </summary>
		public void TransitionState ()
		{
			IsChecked = IsChecked == TristateBool.True ? TristateBool.False : TristateBool.True;
			RefreshDrawableState ();
		}
	}
}
