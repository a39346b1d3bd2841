using System.Xml.Serialization;
using ClpCore.Dimensions;
using ClpModel;
using Clp.Materials;

namespace Clp.Repos.Xml
{
    public class BomLineItem
    {
        [XmlAttribute]
        public ulong ID;

        [XmlAttribute]
        public double Qty;

        [XmlAttribute]
        public double QtyFromInv;

        [XmlAttribute]
        public ulong OptTgtID;

        [XmlAttribute]
        public bool Done;

        public StockSpec StockSpec;

        /// <summary>
        /// Initialised so that a line item without a CostPrice element still converts, with a zero
        /// total cost.
        /// </summary>
        public CostPrice CostPrice = new CostPrice();

        /// <summary>
        /// IDs resolve through the tracker, so materials and size/cost pairs must be registered
        /// before the bill of materials is built.
        /// </summary>
        internal ClpModel.BomLineItem ToDomainModel(IdentityTracker idTracker, MaterialsDB materialsDB)
        {
            Material material = null;
            Clp.Materials.SizeCost sizeCost = null;

            // A nonzero SCID marks standard material. Zero means labour or banding, and then
            // MaterialID holds the size/cost ID instead.
            if (StockSpec.SCID != 0)
            {
                // [Standard material]
                material = idTracker.GetMaterialWithID(StockSpec.MaterialID);
                // SCID is mandatory for standard material.
                sizeCost = idTracker.GetSizeCostWithID(StockSpec.SCID);
            }
            else
            {
                // [Labor / banding]
        
                // If SCID is absent:
                //   1. The ID on the StockSpec is actually the *SizeCost ID* of the size/cost pair, but..
                //   2. We must re-point 'material' to the parent of the size/cost pair.

                // First, look up the size/cost pair on our identity tracker..
                sizeCost = idTracker.GetSizeCostWithID(StockSpec.MaterialID);
                // Then look up its parent material in the database..
                material = materialsDB.FindParentWithSizeCost(sizeCost);
            }

            // The domain item takes its cost from TotalCost alone.
            return new ClpModel.BomLineItem(material, sizeCost, Qty, CostPrice.TotalCost, Done);
        }
    }
}
