/*
 * Fractional-inch formatter for nominal sizes. It lays out text exactly like
 * FractionInchesPreformatter but splits the value with GetNominalComponents, so exact quarter-inch
 * values are shown as a count of quarters.
 */
using System;
using System.Globalization;

namespace ClpCore.Dimensions
{
	public class FractionalInchesNominalSizePreformatter : FractionInchesPreformatter
	{
		private FractionalInchesNominalSizePreformatter(CultureInfo ci) : base(ci)
		{
		}

		/// <summary>
		/// Hides the base Create so that calls through this class return the nominal-size type.
		/// </summary>
		new public static FractionalInchesNominalSizePreformatter Create(CultureInfo ci)
		{
			return new FractionalInchesNominalSizePreformatter(ci);
		}

		override public BDPreformattedText Preformat(Dimension dim, Boolean showUnits)
		{
			UInt32 wholePart;
			UInt32 fractionalNumerator;
			UInt32 fractionalDenominator;
			Boolean negative;

			DimensionUtility.GetNominalComponents(dim, out wholePart, out fractionalNumerator, out fractionalDenominator, out negative);

			var result = new BDPreformattedText();

			// For exact quarters the whole part is 0 and the numerator carries the whole value, so
			// 1.5 prints 6/4 and 0.75 prints 3/4. Other values print as in the base class, for
			// example 1.3 gives 1 19/64.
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
				return DimensionDisplayStyle.FractionalInchesNominal;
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
	}
}
