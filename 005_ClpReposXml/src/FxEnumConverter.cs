/*
 * Maps the integer codes stored in Fx XML files onto domain enums: material class, part style,
 * milled and non-milled units, skip reason, geometry style and cut-count tracking method. Each
 * method is a switch over the accepted codes and throws ArgumentOutOfRangeException, naming its
 * parameter, for a code it does not list. The one exception is the cut-count conversion, which
 * ignores the code entirely when the schema is below 2. Several codes map to the same enum value,
 * so these tables cannot be inverted one to one.
 */
using System;
using ClpCore;
using ClpCore.Materials;
using Clp.Materials;
using ClpCore.Parts;
using ClpMat = Clp.Materials;

namespace Clp.Repos.Xml
{
    public static class FxEnumConverter
    {
        /// <summary>
        /// Accepts codes 1–4 and 6–7. Codes 4, 6 and 7 all give NonMilled, so the result no longer
        /// tells purchased, labor and banding entries apart.
        /// </summary>
        public static MaterialClass ConvertMatClass(int fxMatClass)
        {
            switch (fxMatClass)
            {
                // Fx MilledMaterial
                case 1: // MatTypeNaturalStock
                    return MaterialClass.NaturalStock;

                // Fx MilledMaterial
                case 2: // MatTypeSheetStock
                    return MaterialClass.SheetStock;

                // Fx MilledMaterial
                case 3: // MatTypeFabric
                    return MaterialClass.Fabric;

                // Fx NonMilledMaterial
                case 4: // MatTypeNonMilled
                    return MaterialClass.NonMilled;



                // Old Fx "LBRtype"
                case 6: // MatTypeLabor
                // Old Fx "STOCKtype"
                case 7: // MatTypeBanding
                    // Labor and banding should both take on the new "NM" type.
                    return MaterialClass.NonMilled;

                
                // Codes 0 and 5 land here along with negatives and anything above 7, so they throw
                // instead of mapping.
                default:
                    throw new ArgumentOutOfRangeException("fxMatClass");
            }
        }

        /// <summary>
        /// Only 0, 1 and 3 are accepted. Code 2 throws like any other unlisted value.
        /// </summary>
        public static PartStyle ConvertPartStyle(int fxPartType)
        {
            switch (fxPartType)
            {
                case 0: return PartStyle.Rectangular;
                case 1: return PartStyle.Circular;
                case 3: return PartStyle.FreeForm;
                default: throw new ArgumentOutOfRangeException("fxPartType");
            }
        }

        /// <summary>
        /// Milled units fall into two runs, 1–5 and 6–19. Zero, negatives and anything above 19
        /// throw.
        /// </summary>
        internal static Units ConvertMilledUnits(int units)
        {
            switch (units)
            {
                case 1: // BF
                    return Units.BoardFeet;

                case 2: // CF
                    return Units.CubicFeet;

                case 3: // [Not exposed in legacy code] SF
                    return Units.SquareFeet;

                case 4: // [Err] (Cubic "meters" are not exposed in legacy code.)
                    return Units.CubicMeters;

                case 5: // [Err] (Square "meters" are not exposed in legacy code.)
                    return Units.SquareMeters;





                // The second run repeats targets from the first, so the mapping is many to one.
                // For example, 1 and 6 both give BoardFeet, 2 and 7 both give CubicFeet, and 4 and
                // 13 both give CubicMeters.
                case 6: // BF[
                    return Units.BoardFeet;


                case 7: // CF[
                    return Units.CubicFeet;

                // Codes 8 and 18 both give Boards, and 9 and 19 both give LinealMeters.
                case 8: // B[
                    return Units.Boards;


                case 9: // LM[
                    return Units.LinealMeters;




                case 10: // SF[
                    return Units.SquareFeet;

                case 11: // LF[
                    return Units.LinealFeet;



                case 12: // SM[
                    return Units.SquareMeters;
                case 13: // CM[
                    return Units.CubicMeters;


                case 14: // SH[
                    return Units.Sheets;




                // Code 15 repeats SquareFeet (as do 3 and 10), and 16 repeats SquareMeters (as do
                // 5 and 12).
                case 15: // SFF[
                    return Units.SquareFeet;
                case 16: // SMF[
                    return Units.SquareMeters;




                // The only code that yields LinealInches; code 11 gives LinealFeet.
                case 17: // LF[.n
                    return Units.LinealInches;




                case 18: // B[.n
                    return Units.Boards;
                case 19: // LM[.n
                    return Units.LinealMeters;
                    
                
                default:
                    throw new ArgumentOutOfRangeException("units");
            }
        }

        /// <summary>
        /// Non-milled codes run contiguously from 0 to 28, and anything outside that range throws.
        /// MaterialWithCost uses this table for purchased, labor and banding entries alike.
        /// </summary>
        internal static Units ConvertNonMilledUnits(int units)
        {
            switch (units)
            {
                case 0: // "m"
                    return Units.Meters;

                case 1: // "'"
                    return Units.Feet;

                case 2: // "yd"
                    return Units.Yards;

                case 3: // [Not a user-entered unit. See inch notation ("L[")]. Here for completeness only.
                    return Units.Inches;

                case 4: // "hr"
                    return Units.Hours;

                case 5: // "ea"
                    return Units.Each;

                case 6: // "sh"
                    return Units.Sheets;

                case 7: // "pr"
                    return Units.Pairs;

                case 8: // "bd"
                    return Units.Boards;

                // Code 9 has no label string but still maps to Sets.
                case 9:
                    return Units.Sets;

                case 10: // "bg"
                    return Units.Bags;

                case 11: // "qt"
                    return Units.Quarts;

                case 12: // "gal"
                    return Units.Gallons;

                case 13: // "' U"
                    return Units.Liters;

                case 14: // "bx"
                    return Units.Boxes;

                case 15: // "pc"
                    return Units.Pieces;

                case 16: // "#"
                    return Units.Pounds;

                case 17: // "kg"
                    return Units.Kg;

                case 18: // "pt"
                    return Units.Pints;

                case 19: // "oz"
                    return Units.Ounces;

                case 20: // "bot"
                    return Units.Bottles;

                case 21: // "SQI"
                    return Units.SquareInches;

                case 22: // "SQF"
                    return Units.SquareFeet;
                    
                case 23: // "/2"
                    return Units.HalfPints;


                case 24: // "day"
                    return Units.Days;

                case 25: // "mL"
                    return Units.Milliliters;



                case 26: // "gr"
                    return Units.Grams;

                case 27: // "tub"
                    return Units.Tubes;
                    
       
                case 28: // "can"
                    return Units.Cans;


                default:
                    throw new ArgumentOutOfRangeException("units");
            }
        }

        /// <summary>
        /// Codes 0–8 map in order, with 0 meaning the item was not skipped.
        /// </summary>
        internal static ClpModel.SkipReason ConvertSkipReason(int sr)
        {
            switch (sr)
            {
                case  0: return ClpModel.SkipReason.NotSkipped;
                case  1: return ClpModel.SkipReason.Undetermined;
                case  2: return ClpModel.SkipReason.UnspecifiedMaterial;
                case  3: return ClpModel.SkipReason.NoStockSizes;
                case  4: return ClpModel.SkipReason.NoStockThickness;
                case  5: return ClpModel.SkipReason.NoStockWidthLength;
                case  6: return ClpModel.SkipReason.Banding;
                case  7: return ClpModel.SkipReason.InsufficientInventory;
                case  8: return ClpModel.SkipReason.ManualEdit;

                // Negative codes and codes above 8 throw.
                default:
                    throw new ArgumentOutOfRangeException("sr");
            }
        }

        /// <summary>
        /// Codes 0–5 map in order. DiagramConverter applies this both to a stack's current style
        /// and to each alternate geometry's style, so an unknown code in either one throws.
        /// </summary>
        internal static ClpModel.GeometryStyle ConvertGeometryStyle(int style)
        {
            switch (style)
            {
                case 0: return ClpModel.GeometryStyle.Standard;
                case 1: return ClpModel.GeometryStyle.RipCuts;
                case 2: return ClpModel.GeometryStyle.CrossCuts;
                case 3: return ClpModel.GeometryStyle.MaxSideOffcut;
                case 4: return ClpModel.GeometryStyle.MaxBottomOffcut;
                case 5: return ClpModel.GeometryStyle.Manual;

                default:
                    throw new ArgumentOutOfRangeException("style");
            }
        }

        internal static CutCountTrackingMethod ConvertCutCountTrackingMethod(int method, int schema)
        {
            // Schemas below 2 predate the Schema attribute, according to FxPackage.VersionFx14,
            // and always get ReComputation without the code being examined. For example, schema 1
            // with method 7 returns ReComputation, while schema 2 with method 7 throws.
            if (schema < 2)
                return CutCountTrackingMethod.ReComputation;

            switch (method)
            {
                // From schema 2 onward the stored code decides: 0 gives Replay and 1 gives
                // ReComputation.
                case 0: return CutCountTrackingMethod.Replay;
                case 1: return CutCountTrackingMethod.ReComputation;

                default:
                    throw new ArgumentOutOfRangeException("method");
            }
        }
    }
}
