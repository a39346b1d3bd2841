/*
 * Exposes one stock specification to views: rough width and length, trims, grain, kerf, part
 * padding, vendor and bin, and size labels. Several members cast the spec's material or size-cost
 * to the concrete Clp.Materials types, so they throw InvalidCastException for any other
 * implementation.
 */
using Clp.Materials;
using ClpCore.Dimensions;
using ClpCore.Formatting;
using ClpCore.Materials;
using ClpModel;

namespace ClpViewModel.Materials
{
    public class StockVM
    {
        private StockSpec _spec;
        public StockVM(StockSpec spec)
        {
            _spec = spec;
        }

        public Dimension RoughWidthAntiGrain 
        {
            get { return _spec.SizeCost.RoughWidth; }
        }
        public Dimension RoughLengthWithGrain 
        {
            get { return _spec.SizeCost.RoughLength; }
        }

        public DimensionLabelArgs GetFullSizeArgs()
        {
            return ((Clp.Materials.SizeCost)_spec.SizeCost).GetFullSizeDescription();
        }

        public DimensionLabelArgs GetActualSizeArgs()
        {
            // Combines actual thickness with rough width and length, while GetFullSizeArgs uses
            // the size-cost's own full description.
            return new DimensionLabelArgs(_spec.SizeCost.ActualThickness, _spec.SizeCost.RoughWidth, _spec.SizeCost.RoughLength);
        }

        public bool HasCrossCutTrim
        {
            // Any crosscut trim other than Dimension.Zero counts as present; HasRipCutTrim applies
            // the same test to the rip trim.
            get { return CrossCutTrim != ClpCore.Dimensions.Dimension.Zero; }
        }

        public bool HasRipCutTrim
        {
            get { return RipCutTrim != ClpCore.Dimensions.Dimension.Zero; }
        }

        public Dimension CrossCutTrim
        {
            get { return _spec.SizeCost.CrosscutTrim; }
        }
        public Dimension RipCutTrim
        {
            get { return _spec.SizeCost.RipTrim; }
        }
        public bool IsDrawGrain   
        {
            get { return _spec.Material.HasGrain; }
        }

        public MaterialClass MatClass
        {
            get { return ((Clp.Materials.Material)_spec.Material).MatClass; }
        }

        public string MatName
        {
            get { return ((Clp.Materials.Material)_spec.Material).Name; }
        }

        public string Vendor
        {
            get { return ((Clp.Materials.SizeCost)_spec.SizeCost).Vendor; }
        }
        public string Bin
        {
            get { return ((Clp.Materials.SizeCost)_spec.SizeCost).Bin; }
        }
        public Dimension Kerf        
        {
            get { return _spec.Material.Kerf; }
        }
        public Dimension PartPadding 
        {
            get { return _spec.Material.PartPadding; }
        }
    }
}
