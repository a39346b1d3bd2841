/*
 * Shows a part number on one line, cut with an end ellipsis, and sizes it by length: "12" gets 28
 * dip and "123" gets 20.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Text;

namespace ClpView.Droid
{
	public class PartNumTextView : TextView
	{
		public PartNumTextView(Context context) : base (context)
		{
			Initialize ();
		}
		
		public PartNumTextView(Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Initialize ();
		}
		
		public PartNumTextView(Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Initialize ();
		}

		private void Initialize()
		{
			SetSingleLine ();
			Ellipsize = TextUtils.TruncateAt.End;
		}

		/// <summary>
		/// Declared new, so the resize runs only when Text is set through a PartNumTextView
		/// reference; null skips it and keeps the current size.
		/// </summary>
		public new string Text {
			get { return base.Text; }
			set {
				base.Text = value;
				if (value != null) {
					SetTextSize (ComplexUnitType.Dip, value.Length > 2 ? 20 : 28);
				}
			}
		}
	}
}
