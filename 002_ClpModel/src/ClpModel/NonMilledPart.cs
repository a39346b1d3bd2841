/*
 * A part priced by a non-milled size-cost entry. It equals another part only when the base fields
 * match and both point at the same entry object or both have none.
 */
using System;
using Clp.Materials;

namespace ClpModel
{
    public class NonMilledPart : Part
    {
        #region Properties

        public NonMilledSizeCost SizeCost { get; set; }

        #endregion

        #region Overrides

        public override bool Equals(Object obj)
        {
            //Check for null and compare run-time types.
            if ((null == obj) || (GetType() != obj.GetType()))
                return false;

            if (!base.Equals(obj))
                return false;

            var dst = (NonMilledPart)obj;
            return SizeCost == dst.SizeCost;
        }

        public override int GetHashCode()
        {
            // A null SizeCost contributes 0 to the hash.
            return base.GetHashCode() ^ (SizeCost != null ? SizeCost.GetHashCode() : 0);
        }

        #endregion
    }
}
