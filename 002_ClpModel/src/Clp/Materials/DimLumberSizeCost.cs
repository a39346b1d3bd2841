/*
 * Dimensional lumber priced and counted in whole boards. It keeps nominal thickness and width for
 * its label, while the base class holds the actual width, length and trims used in trimming math.
 */
using ClpCore;
using ClpCore.Dimensions;
using ClpCore.Formatting;

namespace Clp.Materials
{
    public class DimLumberSizeCost : OptSizeCost
    {
        private readonly NominalDimension _nomT;
        private readonly Dimension _nomWidth;

        /// <summary>
        /// The base receives the actual width, not the nominal one, so RoughWidth and TrimmedWidth
        /// use the real board width.
        /// </summary>
        public DimLumberSizeCost(
            NominalDimension nt,
            Dimension nomWidth,
            Dimension actualWidth,
            Dimension length,
            Dimension ripTrim,
            Dimension crossTrim,
            decimal unitCost,
            Units costingUnits,
            uint pkgID) : base(
                actualWidth,
                length,
                ripTrim,
                crossTrim,
                unitCost,
                costingUnits,
                pkgID)
        {
            _nomT = nt;
            _nomWidth = nomWidth;
        }

        public override DimensionLabelArgs GetFullSizeDescription()
        {
            return new DimensionLabelArgs(_nomT, _nomWidth, _length);
        }

        public override Units PhysicalUnits
        {
            get { return Units.Boards; }
        }

        public override bool IsPhysicalUnitsIntegral
        {
            get { return true; }
        }

        public override Dimension ActualThickness
        {
            // Thickness is the actual value of the nominal dimension.
            get { return _nomT.Actual; }
        }
    }
}
