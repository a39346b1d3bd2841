/*
 * Formats a dimension as whole inches plus a fraction reduced from 64ths, built from
 * GetComponents. Each piece is its own styled text item, so the fraction can be drawn as
 * numerator, slash and denominator.
 */
using System;
using System.Globalization;

namespace ClpCore.Dimensions
{
	public class FractionInchesPreformatter : DimensionPreFormatter
	{
		/// <summary>
		/// Protected so the nominal-size subclass can reuse it with the same inch converter.
		/// </summary>
		protected FractionInchesPreformatter(CultureInfo ci) : base(ci, LinealUnitsConverter.FromUnits(LinealUnits.Inches))
		{
		}

		public static FractionInchesPreformatter Create(CultureInfo ci)
		{
			return new FractionInchesPreformatter(ci);
		}

		public override BDPreformattedText Preformat(Dimension dim, Boolean showUnits)
		{
			UInt32 wholePart;
			UInt32 fractionalNumerator;
			UInt32 fractionalDenominator;
			Boolean negative;

			DimensionUtility.GetComponents(dim, out wholePart, out fractionalNumerator, out fractionalDenominator, out negative);

			var result = new BDPreformattedText();

			// The whole part is written when it is non-zero or when there is no fraction, so 0
			// prints 0 and 0.25 prints only 1/4. A trailing space separates it from a following
			// fraction, as in 2 1/2.
			if (wholePart != 0 || fractionalNumerator == 0)
			{
				var wholePartFormat = fractionalNumerator != 0 ? "{0} " : "{0}";
				var wholePartString = String.Format(wholePartFormat, wholePart.ToString("n0", _ci));


				result.Add(new NotatedTextItem(wholePartString, BDTextAttributeStyle.Normal));
			}

			if (fractionalNumerator != 0)
			{
				result.Add(new NotatedTextItem(fractionalNumerator.ToString(), BDTextAttributeStyle.Numerator));
				result.Add(new NotatedTextItem("/", BDTextAttributeStyle.FractionSlash));
				result.Add(new NotatedTextItem(fractionalDenominator.ToString(), BDTextAttributeStyle.Denominator));
			}

			if (showUnits)
			{
				result.Add(new NotatedTextItem(DimensionSuffix.ForUnits(_converter.Units), BDTextAttributeStyle.SuperscriptUnits));
			}

			return result;
		}

		public override DimensionDisplayStyle Style
		{
			get
			{
				return DimensionDisplayStyle.FractionalInches;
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

		/// <summary>
		/// Returns a new nominal-size formatter with the same culture on each access.
		/// </summary>
		public override DimensionPreFormatter NomSizeFormatter
		{
			get
			{
				return FractionalInchesNominalSizePreformatter.Create(_ci);
			}
		}

	}
}
