/*
 * Static helpers that turn model enums and measured values into display text. The name methods map
 * each listed enum member to a fixed label and throw ArgumentOutOfRangeException for any other
 * value. The conditional-format helpers show "(manual)" for zero. Length and area text converts
 * inches through the converters held by UserPrefs.Instance, so output changes as soon as
 * SettingsScreenVM's unit handlers replace them.
 */
using System;
using ClpCore;
using ClpCore.Formatting;
using ClpCore.Materials;
using ClpModel;

namespace ClpViewModel
{
    public static class ViewModelSvcs
    {
        #region name
        public static string NameForMatClass(MaterialClass mt)
        {
            switch (mt)
            {
                case MaterialClass.RoughLumber: return "Rough Lumber";
                case MaterialClass.DimLumber: return "Dimensioned Lumber";
                case MaterialClass.SheetMaterial: return "Sheet Goods";
                case MaterialClass.OtherItems: return "Other Items";
                default:
                    throw new ArgumentOutOfRangeException("materialType");
            }
        }

        public static string TextForSkipReason(SkipReason sr)
        {
            switch (sr)
            {
                // NotSkipped deliberately shows no text rather than throwing.
                case SkipReason.NotSkipped: return string.Empty;
                case SkipReason.Undetermined: return "Undetermined";
                case SkipReason.UnspecifiedMaterial: return "Unspecified material";
                case SkipReason.NoStockSizes: return "No stock sizes";
                case SkipReason.NoStockThickness: return "Stock thickness/inventory";
                case SkipReason.NoStockWidthLength: return "Narrow/short stock";
                case SkipReason.Banding: return "Banding TD too large";
                case SkipReason.InsufficientInventory: return "Insufficient inventory";
                case SkipReason.ManualEdit: return "Manual diagram edit";
                default:
                    throw new ArgumentOutOfRangeException("sr");
            }
        }

        public static string NameForCuttingStyle(GeometryStyle style)
        {
            switch (style)
            {
                case GeometryStyle.Standard: return "Standard";
                case GeometryStyle.RipCuts: return "Prefer Rip Cuts";
                case GeometryStyle.CrossCuts: return "Prefer Cross Cuts";
                // Side and bottom offcut styles are labelled by cut direction: side maps to cross,
                // bottom to rip.
                case GeometryStyle.MaxSideOffcut: return "Max. Cross Offcut";
                case GeometryStyle.MaxBottomOffcut: return "Max. Rip Offcut";
                case GeometryStyle.Manual: return "Manual Edit";
                default:
                    throw new ArgumentOutOfRangeException("style");
            }
        }

        public static string ConditionalFormatCount(uint count)
        {
            // A count of 0 renders as "(manual)"; any other value, e.g. 12, prints as the plain
            // number "12".
            return count == 0 ? "(manual)" : count.ToString();
        }

        public static string ConditionalFormatLength(float inches)
        {
            // Only an exact zero renders as "(manual)"; otherwise the converted length is shown
            // with two decimals and current-culture group separators, e.g. a converted 1234.5
            // gives "1,234.50" under an English culture, followed by the converter's AbbrLabel.
            return inches == 0
                ? "(manual)"
                : string.Format("{0} {1}",
                                    UserPrefs.Instance.ReportsLinealUnitsConverter.ConvertFromInches(inches).ToString(
                                        "N2"),
                                    UserPrefs.Instance.ReportsLinealUnitsConverter.AbbrLabel);
        }

        /// <summary>
        /// Unlike ConditionalFormatLength there is no zero case: 0 square inches still formats as a
        /// converted number with the unit label.
        /// </summary>
        public static string FormatArea(float squareInches)
        {
            return string.Format("{0} {1}",
                UserPrefs.Instance.ReportsAreaUnitsConverter.Convert(squareInches).ToString("N2"),
                UserPrefs.Instance.ReportsAreaUnitsConverter.AbbrLabel);
        }
        #endregion
    }
}
