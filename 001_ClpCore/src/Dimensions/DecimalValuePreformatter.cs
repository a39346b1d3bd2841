/*
 * Formats a dimension as a decimal number in one unit. ForUnits picks a converter for the unit and
 * builds a .NET numeric format string with the requested number of decimals. Preformat converts
 * the inch value to that unit, formats it with the culture and can append the unit suffix. Style
 * maps the unit back to its display style.
 */
using System;
using System.Globalization;

namespace ClpCore.Dimensions
{
	public class DecimalValuePreformatter : DimensionPreFormatter
	{

		private readonly String _format;
		private readonly Int32 _numDecimalDigits;

		private DecimalValuePreformatter(CultureInfo ci, LinealUnitsConverter converter, String numericFormat, Int32 decimalDigits) : base (ci, converter)
		{
			_format = numericFormat;
			_numDecimalDigits = decimalDigits;
		}

		public static DecimalValuePreformatter ForUnits(LinealUnits units, int numDecimalDigits, CultureInfo ci)
		{
			var converter = LinealUnitsConverter.FromUnits(units);

			// Two digits yield "#,0.00", so 1234.5 prints as 1,234.50 under a culture that groups
			// with commas and uses a dot for decimals. Zero or fewer digits keep "#,0", which
			// rounds to whole units.
			var format = "#,0";
			if (numDecimalDigits > 0)
			{
				format += ".";
				for (var i = 0; i < numDecimalDigits; i++)
				{
					format += "0";
				}
			}
			return new DecimalValuePreformatter(ci, converter, format, numDecimalDigits);
		}

		public override BDPreformattedText Preformat(Dimension dim, Boolean showUnits)
		{
			BDPreformattedText result = new BDPreformattedText();

			var convertedValue = _converter.ConvertFromInches(dim.Inches);
			var numericPart = convertedValue.ToString(_format, _ci);

			var textItem = new NotatedTextItem(text: numericPart, style: BDTextAttributeStyle.Normal);
			result.Add(textItem);

			if (showUnits)
			{
				var unitsPart = DimensionSuffix.ForUnits(_converter.Units);
				// Metric suffixes get their own superscript style, separate from the one used for
				// inch, foot and yard marks.
				var unitsStyle = LinealUnitsConverter.IsMetric(_converter.Units) ? BDTextAttributeStyle.SuperscriptMetricUnits : BDTextAttributeStyle.SuperscriptUnits;

				var unitsItem = new NotatedTextItem(text: unitsPart, style: unitsStyle);
				result.Add(unitsItem);
			}

			return result;

		}
		public override DimensionDisplayStyle Style
		{
			get
			{
				switch (_converter.Units)
				{
					case LinealUnits.Centimeters:
						return DimensionDisplayStyle.Centimeters;
					case LinealUnits.Feet:
						return DimensionDisplayStyle.DecimalFeet;
					case LinealUnits.Inches:
						return DimensionDisplayStyle.DecimalInches;
					case LinealUnits.Meters:
						return DimensionDisplayStyle.Meters;
					case LinealUnits.Millimeters:
						return DimensionDisplayStyle.Millimeters;
					case LinealUnits.Yards:
						return DimensionDisplayStyle.Yards;
					// Any unit without a decimal display style throws.
					default:
						throw new InvalidOperationException();
				}
			}

		}

		public override Boolean IsFractional
		{
			get
			{
				return false;
			}
		}

		public override Int32 GetNumDecimalDigits()
		{
			return _numDecimalDigits;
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
