/*
 * Sheet-good stock priced and counted in whole sheets, adding a stored thickness to the trimmed
 * rectangle held by the base class.
 */
using ClpCore;
using ClpCore.Dimensions;
using ClpCore.Formatting;

namespace Clp.Materials
{
    public class SheetGoodSizeCost : OptSizeCost
    {
        private readonly Dimension _thickness;

        public SheetGoodSizeCost(
            Dimension thickness, 
            Dimension width, 
            Dimension length,
            Dimension ripTrim,
            Dimension crossTrim,
            decimal unitCost,
            Units costingUnits,
            uint pkgID) : base(width, length, ripTrim, crossTrim, unitCost, costingUnits, pkgID)
        {
            _thickness = thickness;
        }

        public override DimensionLabelArgs GetFullSizeDescription()
        {
            // The label reads thickness, width and length, using the untrimmed width and length.
            return new DimensionLabelArgs(_thickness, _width, _length);
        }

        public override Units PhysicalUnits
        {
            get { return Units.Sheets; }
        }

        public override bool IsPhysicalUnitsIntegral
        {
            get { return true; }
        }

        public override Dimension ActualThickness
        {
            // Unlike dimensional lumber, thickness is the stored value rather than one derived
            // from a nominal size.
            get { return _thickness; }
        }
    }
}
