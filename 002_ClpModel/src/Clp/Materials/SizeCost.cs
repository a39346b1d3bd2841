/*
 * Abstract cost entry shared by every material size: unit price, costing units, a package ID fixed
 * at construction, and optional vendor and bin text left null until set.
 */
using ClpCore;
using ClpCore.Formatting;

namespace Clp.Materials
{
    public abstract class SizeCost
    {
        #region Properties

        public uint PkgID { get; private set; }

        public decimal UnitCost { get; set; }

        public Units CostingUnits { get; set; }

        public string Vendor { get; set; }

        public string Bin { get; set; }

        #endregion

        protected SizeCost(decimal unitCost, Units costingUnits, uint pkgID)
        {
            UnitCost = unitCost;
            CostingUnits = costingUnits;
            PkgID = pkgID;
        }

        public abstract DimensionLabelArgs GetFullSizeDescription();

        /// <summary>
        /// Subclasses pick the physical units and report whether they are integral.
        /// </summary>
        public abstract Units PhysicalUnits { get; }
        public abstract bool IsPhysicalUnitsIntegral { get; }
    }
}
