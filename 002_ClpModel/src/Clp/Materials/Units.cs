/*
 * Defines a closed set of measurement units, each pairing a private enum identifier with a short
 * display label. Outside code can only use the predefined static instances or the default value,
 * because the constructor is private. Equality, the == and != operators and hashing all compare
 * only the identifier and ignore the label, so two values are equal exactly when their ids match.
 * ToString returns the label for display.
 */
using Clp.Fields;
using Clp.Helpers;
using SQLite;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Clp.Materials
{
    public struct Units
    {
        /// <summary>
        /// Members get implicit values from zero in declaration order, so inserting or reordering
        /// members changes each member's numeric value and its hash code.
        /// </summary>
        private enum UnitsID
        {
            /// <summary>
            /// As the zero member, boardFeet is the identifier of a default-constructed Units, such
            /// as an unassigned field or an array element.
            /// </summary>
            boardFeet,
            cubicFeet,
            squareFeet,
            cubicMeters,
            squareMeters,
            boards,
            linealMeters,
            linealFeet,
            sheets,
            linealInches,
            meters,
            feet,
            yards,
            inches,
            hours,
            pairs,
            sets,
            bags,
            quarts,
            gallons,
            liters,
            boxes,
            pieces,
            pounds,
            kg,
            pints,
            ounces,
            bottles,
            halfPints,
            days,
            ml,
            grams,
            tubes,
            cans,
            each,
            squareInches
        }

        /// <summary>
        /// The identifier is the only field used for equality and hashing; both fields are
        /// readonly, so an instance never changes after construction.
        /// </summary>
        readonly UnitsID _unitsID;
        readonly string _label;

        /// <summary>
        /// Private, so new unit kinds can only be added inside this struct, each with its own enum
        /// member and static instance.
        /// </summary>
        Units(UnitsID id, String label)
        {
            _unitsID = id;
            _label = label;
        }

        /// <summary>
        /// Each static instance passes its own enum member, so no two instances share an id and
        /// none compare equal to each other.
        /// </summary>
        public static readonly Units BoardFeet = new Units(UnitsID.boardFeet, "bd ft");
        public static readonly Units CubicFeet = new Units(UnitsID.cubicFeet, "cubic ft");
        public static readonly Units SquareFeet = new Units(UnitsID.squareFeet, "sq ft");

        public static readonly Units CubicMeters = new Units(UnitsID.cubicMeters, "cubic m");
        public static readonly Units SquareMeters = new Units(UnitsID.squareMeters, "sq m");

        public static readonly Units Boards = new Units(UnitsID.boards, "boards");
        public static readonly Units LinealMeters = new Units(UnitsID.linealMeters, "lineal m");
        public static readonly Units LinealFeet = new Units(UnitsID.linealFeet, "lineal ft");
        public static readonly Units Sheets = new Units(UnitsID.sheets, "sheets");
        public static readonly Units LinealInches = new Units(UnitsID.linealInches, "lineal in.");

        public static readonly Units Meters = new Units(UnitsID.meters, "m");
        public static readonly Units Feet = new Units(UnitsID.feet, "feet");
        public static readonly Units Yards = new Units(UnitsID.yards, "yards");
        public static readonly Units Inches = new Units(UnitsID.inches, "inches");

        public static readonly Units Hours = new Units(UnitsID.hours, "hours");

        public static readonly Units Pairs = new Units(UnitsID.pairs, "pairs");
        public static readonly Units Sets = new Units(UnitsID.sets, "sets");
        public static readonly Units Bags = new Units(UnitsID.bags, "bags");
        public static readonly Units Quarts = new Units(UnitsID.quarts, "quarts");
        public static readonly Units Gallons = new Units(UnitsID.gallons, "gallons");
        public static readonly Units Liters = new Units(UnitsID.liters, "liters");
        public static readonly Units Boxes = new Units(UnitsID.boxes, "boxes");
        public static readonly Units Pieces = new Units(UnitsID.pieces, "pieces");
        public static readonly Units Pounds = new Units(UnitsID.pounds, "pounds");
        public static readonly Units Kg = new Units(UnitsID.kg, "kg");
        public static readonly Units Pints = new Units(UnitsID.pints, "pints");
        public static readonly Units Ounces = new Units(UnitsID.ounces, "ounces");
        public static readonly Units Bottles = new Units(UnitsID.bottles, "bottles");
        public static readonly Units HalfPints = new Units(UnitsID.halfPints, "half pints");
        public static readonly Units Days = new Units(UnitsID.days, "days");
        public static readonly Units Milliliters = new Units(UnitsID.ml, "ml");
        public static readonly Units Grams = new Units(UnitsID.grams, "grams");
        public static readonly Units Tubes = new Units(UnitsID.tubes, "tubes");
        public static readonly Units Cans = new Units(UnitsID.cans, "cans");
        public static readonly Units Each = new Units(UnitsID.each, "each");
        public static readonly Units SquareInches = new Units(UnitsID.squareInches, "sq in");

        /// <summary>
        /// Returns the stored label, for example "bd ft" for BoardFeet; a default Units has a null
        /// label, so this returns null for it.
        /// </summary>
        public override string ToString()
        {
            return _label;
        }

        /// <summary>
        /// Compares ids only, so a default Units equals BoardFeet even though its label is null.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument or any object that is not a boxed Units returns false before the
            // cast below, so the cast cannot throw.
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }

            Units d = (Units)obj;
            return _unitsID == d._unitsID;
        }

        /// <summary>
        /// Hashes the id alone, matching Equals, so equal values always produce equal hash codes in
        /// dictionaries and sets.
        /// </summary>
        public override int GetHashCode()
        {
            return _unitsID.GetHashCode();
        }

        /// <summary>
        /// Compares ids directly without boxing, giving the same result as Equals for two Units
        /// values.
        /// </summary>
        public static bool operator ==(Units lhs, Units rhs)
        {
            return (lhs._unitsID == rhs._unitsID);
        }

        /// <summary>
        /// Defined through == so the two operators can never disagree.
        /// </summary>
        public static bool operator !=(Units lhs, Units rhs)
        {
            return !(lhs == rhs);
        }
    }
}
