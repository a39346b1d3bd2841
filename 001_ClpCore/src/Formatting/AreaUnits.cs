/*
 * Area units with their stored ids, and converters from square inches to one of those units.
 * FromDeserID casts a stored id and returns a new converter of the matching subclass. Each
 * subclass fixes the number of square inches in one unit and its label, and Convert divides by
 * that amount.
 */
using System;

namespace ClpCore.Formatting
{
    /// <summary>
    /// Area units; the value is the stored id. Zero, the value of an unset preference, is square feet.
    /// </summary>
    public enum AreaUnits
    {
        SquareFeet = 0,
        SquareInches = 1,
        SquareMeters = 2,
    }

    /// <summary>
    /// Converts areas in square inches to one area unit.
    /// </summary>
    public abstract class AreaUnitsConverter
    {
        /// <summary>
        /// The number of square inches in one unit. Convert divides by it, so 288 sq in with square
        /// feet (144) gives 2.
        /// </summary>
        private readonly double _squareInchesPerUnit;

        protected AreaUnitsConverter(AreaUnits units, double squareInchesPerUnit, string abbrLabel)
        {
            Units = units;
            _squareInchesPerUnit = squareInchesPerUnit;
            AbbrLabel = abbrLabel;
        }

        public AreaUnits Units { get; private set; }
        public string AbbrLabel { get; private set; }
        public int DeserID { get { return (int)Units; } }

        public double Convert(double squareInches)
        {
            return squareInches / _squareInchesPerUnit;
        }

        public static AreaUnitsConverter FromDeserID(int id)
        {
            switch ((AreaUnits)id)
            {
                case AreaUnits.SquareFeet: return new SquareFeetConverter();
                case AreaUnits.SquareInches: return new SquareInchesConverter();
                case AreaUnits.SquareMeters: return new SquareMetersConverter();
                // Any id other than 0, 1 or 2 throws ArgumentOutOfRangeException, and no converter
                // is returned for it.
                default: throw new ArgumentOutOfRangeException("id");
            }
        }
    }

    public class SquareInchesConverter : AreaUnitsConverter
    {
        public SquareInchesConverter() : base(AreaUnits.SquareInches, 1, "sq in") { }
    }

    public class SquareFeetConverter : AreaUnitsConverter
    {
        public SquareFeetConverter() : base(AreaUnits.SquareFeet, 144, "sq ft") { }
    }

    public class SquareMetersConverter : AreaUnitsConverter
    {
        /// <summary>
        /// A square meter is 1/(0.0254 × 0.0254) square inches, about 1550.
        /// </summary>
        public SquareMetersConverter() : base(AreaUnits.SquareMeters, 1 / (0.0254 * 0.0254), "sq m") { }
    }
}
