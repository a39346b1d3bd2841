/*
 * One run of text with its display style; the formatters build their output as sequences of these.
 */
using System;

namespace ClpCore.Dimensions
{
	public struct NotatedTextItem
	{

		public String Text;
		public BDTextAttributeStyle Style;

		public NotatedTextItem(String text, BDTextAttributeStyle style)
		{
			Text = text;
			Style = style;
		}

		static public NotatedTextItem NormalSpace
		{
			get
			{
				return new NotatedTextItem(" ", BDTextAttributeStyle.Normal);
			}
		}
		/// <summary>
		/// Used by the feet-and-inches formatter between the feet and the inches.
		/// </summary>
		static public NotatedTextItem DoubleSpace
		{
			get
			{
				return new NotatedTextItem("  ", BDTextAttributeStyle.Normal);
			}
		}

	}
}
