/*
 * A material that is cut, adding per-side part padding, saw kerf and a grain flag. Padding and
 * kerf start at zero and take part in equality along with class and name; HasGrain does not.
 */
using ClpCore.Dimensions;
using ClpCore.Materials;

namespace Clp.Materials
{
    public class MilledMaterial : Material
    {
        #region Constructors

        public MilledMaterial(MaterialClass mt, string name, uint pkgID)
            : base(mt, name, pkgID)
        {
            PartPadding = Dimension.Zero;
            Kerf = Dimension.Zero;
        }

        #endregion

        #region Properties

        public Dimension PartPadding { get; set; }

        public Dimension Kerf { get; set; }

        public bool HasGrain { get; set; }

        #endregion

        #region Equatable, probably never called except by DB

        public override bool Equals(object obj)
        {
            if (!base.Equals(obj)) { return false; }

            // The cast cannot fail because base.Equals already required identical runtime types.
            var dst = (MilledMaterial)obj;
            return PartPadding == dst.PartPadding && Kerf == dst.Kerf;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ PartPadding.GetHashCode() ^ Kerf.GetHashCode();
        }

        #endregion
    }
}
