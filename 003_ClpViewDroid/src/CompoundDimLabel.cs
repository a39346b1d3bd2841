using Android.Content;
using Android.Util;
using Android.Widget;
using ClpCore.Dimensions;
using ClpCore.Formatting;
using ClpModel;

namespace ClpView.Droid
{
	/// <summary>
	/// Displays a compound dimension built from up to three dimension values
	/// </summary>
	/// <remarks>
	//  The general form is <code>thk X len x wid</code>
	//  The default format is also to use improper fractions
	//  Example : <code>3 3/4" X 97-1/2" x 23-3/16"</code>
	//  
	//  There are also nominal forms...
	//  thk nominal   e.g.   3" nominal
	//  x nominal   e.g.   2x12 nominal
	/// </remarks>
	public class CompoundDimLabel : TextView
	{
		private DimensionLabelArgs _args = null;
		private DimensionDrawUtility _ddu;
		private DimensionPreFormatter _preformatter;

		/// <summary>
		/// All three constructors are needed so the view can be created both from code and from
		/// layout XML.
		/// </summary>
		public CompoundDimLabel(Context context) : base (context) {
			Initialize ();
		}

		public CompoundDimLabel(Context context, IAttributeSet attrs) : base (context, attrs) {
			Initialize ();
		}

		public CompoundDimLabel(Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Initialize ();
		}

		private void Initialize()
		{
			_ddu = new DimensionDrawUtility ();
		}

		/// <summary>
		/// A formatter set here replaces the user-preference formatter for this label only. Any
		/// current args are redrawn at once.
		/// </summary>
		public void SetFormatter(DimensionPreFormatter formatter)
		{
			_preformatter = formatter;
			if (_args != null) {
				UpdateAttributedText ();
			}
		}

		public DimensionLabelArgs Args {
			set {
				// Without dimensions, the args are cleared, so a later SetFormatter will not
				// redraw stale dimensions over the plain text.
				if (value.HasDimensions) {
					_args = value;
					UpdateAttributedText ();
				} else {
					_args = null;
					Text = value.Text;
				}
			}
		}

		private void UpdateAttributedText()
		{
			// The preference formatter is read on each redraw, so a change in preferences applies
			// the next time the args are set.
			var formatter = _preformatter ?? UserPrefs.Instance.DimFormatter;
			SetText(_ddu.GetSpannableForCompoundDimension (formatter, _args), BufferType.Spannable);
		}
	}
}
