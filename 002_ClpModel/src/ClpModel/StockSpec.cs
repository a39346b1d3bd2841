/*
 * Pairs a milled material with an optimized size-cost record for one stock item, rejecting null
 * for either in the constructor. Both stay fixed afterwards because their setters are private.
 * RoughSizeInDirection maps Rip to the rough length and every other direction to the rough width.
 */
using System;
using Clp.Materials;
using ClpCore.Diagrams;
using ClpCore.Dimensions;

namespace ClpModel
{
    public class StockSpec
    {
        public StockSpec(MilledMaterial material, OptSizeCost sc)
        {
            if (material == null)
            {
                throw new ArgumentNullException("material");
            }
            if (sc == null)
            {
                throw new ArgumentNullException("sc");
            }

            Material = material;
            SizeCost = sc;
        }

        public MilledMaterial Material { get; private set; }
        public OptSizeCost SizeCost { get; private set; }

        /// <summary>
        /// Looks up the "long side" or "short side" rough sizes, based
        /// on the direction passed.
        /// </summary>
        public Dimension RoughSizeInDirection(CutDirection cutDirection)
        {
            return cutDirection == CutDirection.Rip ? SizeCost.RoughLength : SizeCost.RoughWidth;
        }
    }
}
