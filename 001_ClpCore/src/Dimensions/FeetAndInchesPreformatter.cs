/*
 * Formats a dimension as feet plus fractional inches. GetFeetComponent does the split, and an
 * inner fractional-inches formatter renders the remainder.
 */
using System;
using System.Globalization;

namespace ClpCore.Dimensions
{
	public class FeetAndInchesPreformatter : DimensionPreFormatter
	{

		/// <summary>
		/// Formats only the inches remainder; it is created once and reused on every call.
		/// </summary>
		private FractionInchesPreformatter _inchesPreformatter;

		private FeetAndInchesPreformatter(CultureInfo ci) : base(ci, LinealUnitsConverter.FromUnits(LinealUnits.Inches))
		{
			_inchesPreformatter = FractionInchesPreformatter.Create(ci);
		}

		public static FeetAndInchesPreformatter Create(CultureInfo ci)
		{
			return new FeetAndInchesPreformatter(ci);
		}

		/// <summary>
		/// 30 inches gives 2, a superscript foot mark, a double space and 6". 24 inches gives only
		/// 2'. Below 12 inches only the inches part appears, so 0 prints 0". The foot mark and inch
		/// suffix are added whatever showUnits is.
		/// </summary>
		public override BDPreformattedText Preformat(Dimension dim, Boolean showUnits)
		{
			Dimension remainder;
			var numFeet = DimensionUtility.GetFeetComponent(dim, out remainder);

			var result = new BDPreformattedText();

			if (numFeet != 0)
			{
				result.Add(new NotatedTextItem(numFeet.ToString("n0", _ci), BDTextAttributeStyle.Normal));
				result.Add(new NotatedTextItem("'", BDTextAttributeStyle.SuperscriptUnits));

				if (Dimension.Zero != remainder)
				{
					result.Add(NotatedTextItem.DoubleSpace);

					var remainderFormatted = _inchesPreformatter.Preformat(remainder, true);
					result.Add(remainderFormatted);
				}
			}
			else
			{
				var remainderFormatted = _inchesPreformatter.Preformat(remainder, true);
				result.Add(remainderFormatted);
			}
			return result;
		}

		public override DimensionDisplayStyle Style
		{
			get
			{
				return DimensionDisplayStyle.FeetAndInches;
			}
		}

		public override Boolean IsFractional
		{
			get
			{
				return true;
			}
		}

		public override Int32 GetNumDecimalDigits()
		{
			return 0;
		}

		public override DimensionPreFormatter NomSizeFormatter
		{
			get
			{
				return this;
			}
		}

	}
}
