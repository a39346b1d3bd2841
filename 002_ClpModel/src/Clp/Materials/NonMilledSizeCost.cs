/*
 * Cost entry identified only by a free-text description, measured in the same units it is priced
 * in and reported as not integral.
 */
using ClpCore;
using ClpCore.Formatting;

namespace Clp.Materials
{
    public class NonMilledSizeCost : SizeCost
    {
        public string Description { get; set; }

        public NonMilledSizeCost(string description, decimal unitCost, Units costingUnits, uint pkgID)
            : base(unitCost, costingUnits, pkgID)
        {
            Description = description;
        }

        public override DimensionLabelArgs GetFullSizeDescription()
        {
            return new DimensionLabelArgs(Description);
        }

        public override Units PhysicalUnits
        {
            // Physical units follow CostingUnits, so changing the costing units changes them too.
            get { return CostingUnits; }
        }

        public override bool IsPhysicalUnitsIntegral
        {
            get { return false; }
        }
    }
}
