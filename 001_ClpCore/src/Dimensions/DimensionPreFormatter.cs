/*
 * Base for the formatters that turn a Dimension into a sequence of styled text items. It holds the
 * culture and the unit converter that subclasses format with. CreateForDisplayStyle is the factory
 * that maps a display style to a concrete formatter. NomSizeFormatter lets callers ask for the
 * formatter to use for nominal sizes.
 */
using System;
using System.Globalization;

namespace ClpCore.Dimensions
{
	public abstract class DimensionPreFormatter
	{

		protected readonly CultureInfo _ci;
		protected readonly LinealUnitsConverter _converter;

		public abstract BDPreformattedText Preformat(Dimension dim, Boolean showUnits);
		public abstract DimensionDisplayStyle Style
		{
			get;
		}

		public abstract Boolean IsFractional
		{
			get;
		}

		public abstract Int32 GetNumDecimalDigits();

		protected DimensionPreFormatter(CultureInfo ci, LinealUnitsConverter converter)
		{
			_ci = ci;
			_converter = converter;
		}

		/// <summary>
		/// decimalDigits reaches only the decimal-unit styles; the fractional and feet-and-inches
		/// formatters take no digit count. A style without a case here throws
		/// InvalidOperationException.
		/// </summary>
		public static DimensionPreFormatter CreateForDisplayStyle(DimensionDisplayStyle style, CultureInfo ci, Int32 decimalDigits=0)
		{
			switch (style)
			{

				case DimensionDisplayStyle.FractionalInches:
					return FractionInchesPreformatter.Create(ci);

				case DimensionDisplayStyle.FeetAndInches:
					return FeetAndInchesPreformatter.Create(ci);

				case DimensionDisplayStyle.DecimalInches:
					return DecimalValuePreformatter.ForUnits(LinealUnits.Inches, decimalDigits, ci);

				case DimensionDisplayStyle.DecimalFeet:
					return DecimalValuePreformatter.ForUnits(LinealUnits.Feet, decimalDigits, ci);

				case DimensionDisplayStyle.Yards:
					return DecimalValuePreformatter.ForUnits(LinealUnits.Yards, decimalDigits, ci);

				case DimensionDisplayStyle.Centimeters:
					return DecimalValuePreformatter.ForUnits(LinealUnits.Centimeters, decimalDigits, ci);

				case DimensionDisplayStyle.Millimeters:
					return DecimalValuePreformatter.ForUnits(LinealUnits.Millimeters, decimalDigits, ci);

				case DimensionDisplayStyle.Meters:
					return DecimalValuePreformatter.ForUnits(LinealUnits.Meters, decimalDigits, ci);

				case DimensionDisplayStyle.FractionalInchesNominal:
					return FractionalInchesNominalSizePreformatter.Create(ci);

				default:
					throw new InvalidOperationException();
			}			
		}

		/// <summary>
		/// Taken from the converter, so it reflects the unit the formatter works in.
		/// </summary>
		public MeasurementSystem System
		{
			get
			{
				return _converter.System;
			}
		}

		public abstract DimensionPreFormatter NomSizeFormatter
		{
			get;
		}

	}
}
