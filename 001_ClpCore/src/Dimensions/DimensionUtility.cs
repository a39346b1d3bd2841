/*
 * Helpers that classify display styles and split an inch value into the whole, fraction and feet
 * parts the formatters print, plus upper-limit checks.
 */
using System;

namespace ClpCore.Dimensions
{
	static public class DimensionUtility
	{

		static public Boolean IsDecimal(DimensionDisplayStyle style)
		{
			return (style != DimensionDisplayStyle.FractionalInches && style != DimensionDisplayStyle.FeetAndInches);
		}

		static public MeasurementSystem GetSystemForStyle(DimensionDisplayStyle style)
		{
			return (style == DimensionDisplayStyle.Millimeters || style == DimensionDisplayStyle.Centimeters || style == DimensionDisplayStyle.Meters) ? MeasurementSystem.Metric : MeasurementSystem.Imperial;
		}

		/// <summary>
		/// Splits the absolute inch value into a whole part and a fraction rounded to the nearest
		/// 64th, then reduced. For 1.5 the fraction is 32/64, halved to 1/2. For 2.3 it is
		/// floor(19.2 + .5) = 19/64. For 3.999 it rounds to 64/64, which carries into a whole part
		/// of 4 with no fraction. A fraction that rounds to zero leaves numerator 0 and denominator
		/// 64.
		/// </summary>
		static public void GetComponents(Dimension dim, out UInt32 wholePart, out UInt32 numerator, out UInt32 denominator, out Boolean negative)
		{
			negative = false;
			var absValue = dim.Inches;
			if (absValue < 0)
			{
				negative = true;
				absValue *= -1;
			}

			wholePart = (UInt32)Math.Floor(absValue);
			numerator = 0;
			denominator = 0;

			var fraction = absValue - wholePart;
			if (fraction > 0)
			{
				denominator = 64;
				numerator = (UInt32)Math.Floor(fraction * denominator + .5);

				if (numerator == denominator)
				{
					wholePart += 1;
					numerator = 0;
				}
				else if (numerator != 0)
				{
					while (numerator % 2 == 0)
					{
						numerator = numerator / 2;
						denominator = denominator / 2;
					}
				}

			}
		}

		/// <summary>
		/// A value within .0001 above an exact quarter inch is returned as quarters with no whole
		/// part, so 1.5 gives 6/4 and 2 gives 8/4. Any other value falls back to GetComponents.
		/// </summary>
		static public void GetNominalComponents(Dimension dim, out UInt32 wholePart, out UInt32 numerator, out UInt32 denominator, out Boolean negative)
		{
			var quarters = Math.Abs(dim.Inches) * 4;
			if (Math.Abs(quarters - Math.Floor(quarters)) <= .0001f)
			{
				wholePart = 0;
				numerator = (UInt32)Math.Floor(quarters);
				denominator = 4;
				negative = dim.Inches < 0;
			}
			else
			{
				GetComponents(dim, out wholePart, out numerator, out denominator, out negative);
			}
		}

		static public UInt32 GetFeetComponent(Dimension dim, out Dimension inches)
		{
			// Casting truncates toward zero, so 30 inches gives 2 feet with a remainder of 6
			// inches. A negative dimension gives no feet and keeps its whole value as the remainder.
			var result = dim.Inches < 0 ? 0u : (UInt32)(dim.Inches / 12);
			var remainder = dim.Inches - result * 12;

			inches = Dimension.FromInches(remainder);
			return result;
		}

		/// <summary>
		/// Allows whole parts below 12000, and exactly 12000 only when there is no fraction.
		/// </summary>
		static public Boolean IsValid(UInt32 proposedWholePart, Boolean isFractionalPartNonZero)
		{
			if (proposedWholePart < 12000)
			{
				return true;
			}
			if (proposedWholePart > 12000)
			{
				return false;
			}
			return !isFractionalPartNonZero;
		}

		static public Boolean IsValid(Double proposedValue)
		{
			return proposedValue <= 12000;
		}


	}
}
