/*
 * Holds two cost-entry types. The first is rough lumber, described by nominal thickness alone and
 * measured in its costing units. The second is an abstract base for stock that is optimized as
 * rectangles, holding rough width, length and the trim cut from each edge. Subclasses of that base
 * supply actual thickness, label and units.
 */
using ClpCore;
using ClpCore.Dimensions;
using ClpCore.Formatting;

namespace Clp.Materials
{
    public class RoughLumberSizeCost : SizeCost
    {
        private readonly NominalDimension _nomT;

        /// <summary>
        /// importID is passed to the base as PkgID.
        /// </summary>
        public RoughLumberSizeCost(NominalDimension nt, decimal unitCost, Units costingUnits, uint importID)
            : base(unitCost, costingUnits, importID)
        {
            _nomT = nt;
        }

        public override DimensionLabelArgs GetFullSizeDescription()
        {
            return new DimensionLabelArgs(_nomT);
        }

        public override Units PhysicalUnits
        {
            get { return CostingUnits; }
        }

        public override bool IsPhysicalUnitsIntegral
        {
            get { return false; }
        }
    }

    public abstract class OptSizeCost : SizeCost
    {
        protected readonly Dimension _width;
        protected readonly Dimension _length;
        protected readonly Dimension _ripTrim;
        protected readonly Dimension _crosscutTrim;

        public abstract Dimension ActualThickness { get; }

        public Dimension RoughWidth
        {
            get { return _width; }
        }

        public Dimension RoughLength
        {
            get { return _length; }
        }

        public Dimension RipTrim
        {
            get { return _ripTrim; }
        }

        public Dimension CrosscutTrim
        {
            get { return _crosscutTrim; }
        }

        public Offset TrimmedLength
        {
            // Crosscut trim comes off both ends; 96 in stock with 0.5 in trim leaves 95 in.
            get { return _length - (_crosscutTrim * 2u); }
        }

        public Offset TrimmedWidth
        {
            // Rip trim comes off both sides; a 48 in width with 0.25 in trim leaves 47.5 in.
            get { return _width - (_ripTrim * 2u); }
        }

        protected OptSizeCost(Dimension width, Dimension length, Dimension ripTrim, Dimension crossTrim, decimal unitCost, Units costingUnits, uint pkgID)
            : base(unitCost, costingUnits, pkgID)
        {
            _width = width;
            _length = length;
            _ripTrim = ripTrim;
            _crosscutTrim = crossTrim;
        }

        public double GetTrimmedAreaSqIn()
        {
            // Multiplies the trimmed sizes in inches; 95 by 47.5 gives 4512.5 square inches.
            return TrimmedLength.Inches*TrimmedWidth.Inches;
        }
    }
}
