/*
 * Edge-banding cost entry whose thickness decrement shrinks a part's final cut size and whose
 * color index follows its position in the banding material's list.
 */
using ClpCore;
using ClpCore.Dimensions;
using ClpCore.Formatting;

namespace Clp.Materials
{
    public class BandingSizeCost : NonMilledSizeCost
    {
        public string Code { get; private set; }

        public Offset ThicknessDecrement { get; private set; }

        public int ColorIndex { get; set; }

        public BandingSizeCost(string code, string description, decimal unitCost, Units costingUnits, Offset td, uint pkgID)
            : base(description, unitCost, costingUnits, pkgID)
        {
            Code = code;
            ThicknessDecrement = td;
        }

        public override DimensionLabelArgs GetFullSizeDescription()
        {
            // Code E1 with description Maple yields "[E1] Maple".
            return new DimensionLabelArgs(string.Format("[{0}] {1}", Code, Description));
        }
    }
}
