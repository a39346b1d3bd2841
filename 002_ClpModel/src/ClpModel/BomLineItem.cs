/*
 * Holds one bill-of-materials line: its material, size and cost data, physical quantity, total
 * cost, a settable checked flag and a database id.
 */
using Clp.Materials;
using System;

namespace ClpModel
{
    public class BomLineItem
    {
        public BomLineItem(
            Material material,
            SizeCost sc,
            double physQty,
            decimal totalCost,
            bool Done)
        {
            Material = material;
            SizeCost = sc;
            PhysicalQty = physQty;
            TotalCost = totalCost;
            // The Done argument becomes the mutable Checked flag.
            Checked = Done;
        }

        public Material Material { get; private set; }
        public SizeCost SizeCost { get; private set; }
        public double PhysicalQty { get; private set; }
        public string GetPhysicalQtyWithUnits()
        {
            // Integral units print with no decimals and others with two: 3.456 becomes 3.46, and
            // 12 becomes 12 when the units are integral.
            string format = SizeCost.IsPhysicalUnitsIntegral ? "n0" : "n2";
            return String.Format("{0}: {1}", SizeCost.PhysicalUnits.ToString(), PhysicalQty.ToString(format));
        }
        public decimal TotalCost { get; private set; }
        public bool Checked { get; set; }
        public int DbId { get; set; }
    }
}
