/*
 * Enumerations for unit and display choices, a pair of actual and nominal thickness, and
 * converters from inches to one lineal unit. A stored integer id reaches a converter through
 * FromDeserID, which casts it to LinealUnits and hands it to FromUnits. That switch builds a new
 * converter on each call: a subclass for feet, inches, yards and meters, and a base instance with
 * its factor for millimeters and centimeters. Every converter divides a length in inches by its
 * inches-per-unit factor, and its DeserID gives back the id it came from.
 */
using System;

namespace ClpCore.Dimensions
{
    public enum MeasurementSystem
    {
        English = 0,
        Metric = 1,

        /// <summary>
        /// Imperial is an alias of English and shares its value 0. The same holds for each alias in
        /// these enums, so an alias stores, compares and switches exactly as the member it names.
        /// </summary>
        Imperial = English,
    }

    /// <summary>
    /// How dimensions are shown. Zero, the value of an unset preference, is fractional inches.
    /// </summary>
    public enum DimensionDisplayStyle
    {
        FractionalInches = 0,
        FeetAndInches = 1,
        DecimalInches = 2,
        DecimalFeet = 3,
        Yards = 4,
        Millimeters = 5,
        Centimeters = 6,
        Meters = 7,
        FractionalInchesNominal = 8,

        /// <summary>
        /// Because aliases share values, Enum.ToString on such a value may print either name.
        /// </summary>
        Inches = FractionalInches,
        InchesDecimal = DecimalInches,
        Mm = Millimeters,
    }

    /// <summary>
    /// Lineal units; the value is the stored id. Zero, the value of an unset preference, is feet.
    /// </summary>
    public enum LinealUnits
    {
        /// <summary>
        /// FromDeserID casts a stored int straight to this enum, so these values must not change.
        /// </summary>
        Feet = 0,
        Inches = 1,
        Yards = 2,
        Millimeters = 3,
        Centimeters = 4,
        Meters = 5,
    }

    public enum BDTextAttributeStyle
    {
        /// <summary>
        /// These members have no explicit values and number 0 to 5 in declaration order, so
        /// inserting one shifts every later member and the aliases that point at it.
        /// </summary>
        Regular,
        Fraction_Numer,
        Fraction_Denom,
        Exponent,
        Superscript,
        Small,

        Normal = Regular,
        Numerator = Fraction_Numer,
        Denominator = Fraction_Denom,
        FractionSlash = Exponent,
        SuperscriptUnits = Superscript,
        SuperscriptMetricUnits = Small,
    }

    /// <summary>
    /// A thickness known by its nominal value (e.g. 4/4) and its actual size.
    /// </summary>
    public class NominalDimension
    {
        public NominalDimension(Dimension actual, Dimension nominalValue)
        {
            Actual = actual;
            NominalValue = nominalValue;
        }

        public Dimension Actual { get; private set; }
        public Dimension NominalValue { get; private set; }
    }

    /// <summary>
    /// Converts lengths in inches to one lineal unit.
    /// </summary>
    public class LinealUnitsConverter
    {
        /// <summary>
        /// The number of inches in one unit. ConvertFromInches divides by it, so 30 inches with
        /// feet (12) gives 2.5.
        /// </summary>
        private readonly double _inchesPerUnit;

        protected LinealUnitsConverter(LinealUnits units, double inchesPerUnit, string abbrLabel)
        {
            Units = units;
            _inchesPerUnit = inchesPerUnit;
            AbbrLabel = abbrLabel;
        }

        public LinealUnits Units { get; private set; }
        public string AbbrLabel { get; private set; }
        public int DeserID { get { return (int)Units; } }

        public MeasurementSystem System
        {
            // Only millimeters, centimeters and meters count as metric; feet, inches and yards
            // give English.
            get { return IsMetric(Units) ? MeasurementSystem.Metric : MeasurementSystem.English; }
        }

        public double ConvertFromInches(double inches)
        {
            return inches / _inchesPerUnit;
        }

        public static bool IsMetric(LinealUnits units)
        {
            return units == LinealUnits.Millimeters || units == LinealUnits.Centimeters || units == LinealUnits.Meters;
        }

        /// <summary>
        /// The cast does not check the id. An id outside 0 to 5 reaches the default case of
        /// FromUnits and throws ArgumentOutOfRangeException.
        /// </summary>
        public static LinealUnitsConverter FromDeserID(int id)
        {
            return FromUnits((LinealUnits)id);
        }

        public static LinealUnitsConverter FromUnits(LinealUnits units)
        {
            switch (units)
            {
                case LinealUnits.Feet: return new LinealFeetConverter();
                case LinealUnits.Inches: return new LinealInchesConverter();
                case LinealUnits.Yards: return new LinealYardsConverter();
                // Millimeters have no subclass. One millimeter is 1/25.4 inch, so 1 inch converts
                // to 25.4 mm.
                case LinealUnits.Millimeters: return new LinealUnitsConverter(units, 1 / 25.4, "mm");
                case LinealUnits.Centimeters: return new LinealUnitsConverter(units, 1 / 2.54, "cm");
                case LinealUnits.Meters: return new LinealMetersConverter();
                default: throw new ArgumentOutOfRangeException("units");
            }
        }
    }

    public class LinealInchesConverter : LinealUnitsConverter
    {
        public LinealInchesConverter() : base(LinealUnits.Inches, 1, "in") { }
    }

    public class LinealFeetConverter : LinealUnitsConverter
    {
        public LinealFeetConverter() : base(LinealUnits.Feet, 12, "ft") { }
    }

    public class LinealYardsConverter : LinealUnitsConverter
    {
        public LinealYardsConverter() : base(LinealUnits.Yards, 36, "yd") { }
    }

    public class LinealMetersConverter : LinealUnitsConverter
    {
        /// <summary>
        /// One meter is 1/0.0254 inches, about 39.37, so 254 inches converts to 6.4516 m.
        /// </summary>
        public LinealMetersConverter() : base(LinealUnits.Meters, 1 / 0.0254, "m") { }
    }
}
