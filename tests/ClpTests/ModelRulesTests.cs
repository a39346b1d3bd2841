/*
 * Unit checks on two model rules, with no app start: how a negative inch size splits into nominal
 * parts, and that equal banding specs hash alike.
 */
using ClpCore.Dimensions;
using ClpModel;
using Xunit;

namespace ClpTests
{
    /// <summary>Rules of dimensions and the model that the tabs show.</summary>
    public class ModelRulesTests
    {
        [Fact]
        public void NominalComponentsOfANegativeQuarterMultipleKeepItsSizeAndSign()
        {
            // -1.5 inches comes out as 0 and 6/4 with the sign kept apart, not reduced to 1 1/2.
            DimensionUtility.GetNominalComponents(Dimension.FromInches(-1.5), out uint whole, out uint numerator, out uint denominator, out bool negative);
            Assert.Equal((0u, 6u, 4u, true), (whole, numerator, denominator, negative));
        }

        [Fact]
        public void EqualBandingSpecsHashAlike()
        {
            Assert.Equal(new PartBandingSpec().GetHashCode(), new PartBandingSpec().GetHashCode());
        }
    }
}
