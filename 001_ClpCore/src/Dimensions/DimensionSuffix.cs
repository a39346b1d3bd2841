/*
 * Maps a linear unit to the suffix text printed after a number.
 */
using System;

namespace ClpCore.Dimensions
{
	static public class DimensionSuffix
	{
		/// <summary>
		/// Inch and foot marks attach directly to the number, as in 12". The other suffixes start
		/// with a space, as in 12 mm.
		/// </summary>
		public const String Inches = "\"";
		public const String Feet = "'";
		public const String Yards = " yds.";
		public const String Millimeters = " mm";
		public const String Centimeters = " cm";
		public const String Meters = " m";

		static public String ForUnits(LinealUnits units)
		{
			switch (units)
			{
				case LinealUnits.Inches:
					return DimensionSuffix.Inches;
				case LinealUnits.Feet:
					return DimensionSuffix.Feet;
				case LinealUnits.Yards:
					return DimensionSuffix.Yards;
				case LinealUnits.Meters:
					return DimensionSuffix.Meters;
				case LinealUnits.Millimeters:
					return DimensionSuffix.Millimeters;
				case LinealUnits.Centimeters:
					return DimensionSuffix.Centimeters;
				// Any other unit throws.
				default:
					throw new InvalidOperationException();
			}			
		}

	}
}
