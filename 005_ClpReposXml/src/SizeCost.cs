/*
 * Describes one priced stock size in XML and converts it into the domain size-cost type that
 * matches its parent material's class. The parent material is looked up by MatID, and conversion
 * attaches the new size-cost to that material as a side effect. Encoded integer dimensions are
 * decoded with the flag true, and the double UnitCost becomes a decimal.
 */
using System.Xml.Serialization;
using ClpCore.Dimensions;
using ClpCore.Exceptions;
using ClpCore.Materials;

namespace Clp.Repos.Xml
{
    public class SizeCost
    {
        [XmlAttributeAttribute]
        public uint ID;
        [XmlAttributeAttribute]
        public uint MatID;
        [XmlAttributeAttribute]
        public uint NSID;
        [XmlAttributeAttribute]
        public int EncActualT;
        [XmlAttributeAttribute]
        public int EncActualW;
        [XmlAttributeAttribute]
        public int EncNomW;
        [XmlAttributeAttribute]
        public int EncL;
        [XmlAttributeAttribute]
        public double UnitCost;
        [XmlAttributeAttribute]
        public int Units;
        [XmlAttributeAttribute]
        public int Yield;
        [XmlAttributeAttribute]
        public double Inv;
        [XmlAttributeAttribute]
        public bool Unlimited;
        [XmlAttributeAttribute]
        public bool CBM;
        [XmlAttributeAttribute]
        public string Vendor = string.Empty;
        [XmlAttributeAttribute]
        public string Bin = string.Empty;
        [XmlAttributeAttribute]
        public bool OC;
        [XmlAttributeAttribute]
        public int EncLRTrim;
        [XmlAttributeAttribute]
        public int EncTBTrim;
        [XmlAttributeAttribute]
        public string Markup = string.Empty;
        [XmlAttributeAttribute]
        public bool Taxable;

        public string Notes = string.Empty;

        /// <summary>
        /// Returns null, with nothing attached, when a rough-cut or dimension-lumber entry names an
        /// NSID that the tracker has not registered as a nominal thickness, so callers must allow
        /// for a null result.
        /// </summary>
        internal Clp.Materials.SizeCost ToDomainModel(ClpModel.IdentityTracker idTracker)
        {
            Clp.Materials.SizeCost sc = null;
            Clp.Materials.Material parentMat = idTracker.GetMaterialWithID(MatID);
            switch (parentMat.MatClass)
            {
                // Rough-cut stock is defined by nominal thickness alone, so its encoded width,
                // length and trim values are never read.
                case MaterialClass.RoughCut:
                    if (idTracker.IsNomThicknessIDRegistered(NSID))
                    {
                        NominalDimension nomT = idTracker.GetNomThicknessWithID(NSID);
                        // Convert.ToDecimal throws OverflowException when UnitCost is NaN,
                        // infinite or outside decimal's range.
                        sc = new Clp.Materials.RoughLumberSizeCost(nomT, System.Convert.ToDecimal(UnitCost), FxEnumConverter.ConvertMilledUnits(Units), ID);
                    }
                    break;
                // Dimension lumber needs the nominal thickness plus decoded nominal width, actual
                // width, length and both trim values.
                case MaterialClass.DimensionLumber:
                    if (idTracker.IsNomThicknessIDRegistered(NSID))
                    {
                        NominalDimension t = idTracker.GetNomThicknessWithID(NSID);
                        Dimension wNom = Dimension.FromEncodedInt(EncNomW, true);
                        Dimension wAct = Dimension.FromEncodedInt(EncActualW, true);
                        Dimension l = Dimension.FromEncodedInt(EncL, true);
                        Dimension tb = Dimension.FromEncodedInt(EncTBTrim, true);
                        Dimension lr = Dimension.FromEncodedInt(EncLRTrim, true);
                        sc = new Clp.Materials.DimLumberSizeCost(t, wNom, wAct, l, tb, lr, System.Convert.ToDecimal(UnitCost), FxEnumConverter.ConvertMilledUnits(Units), ID);
                    }
                    break;
                // Sheet goods take their thickness from EncActualT and need no NSID, so this
                // branch always produces a size-cost.
                case MaterialClass.SheetGoods:
                    Dimension tAct = Dimension.FromEncodedInt(EncActualT, true);
                    Dimension wAct2 = Dimension.FromEncodedInt(EncActualW, true);
                    Dimension lAct = Dimension.FromEncodedInt(EncL, true);
                    Dimension tb2 = Dimension.FromEncodedInt(EncTBTrim, true);
                    Dimension lr2 = Dimension.FromEncodedInt(EncLRTrim, true);
                    sc = new Clp.Materials.SheetGoodSizeCost(tAct, wAct2, lAct, tb2, lr2, System.Convert.ToDecimal(UnitCost), FxEnumConverter.ConvertMilledUnits(Units), ID);
                    break;
                default:
                    // Any other material class stops conversion with a validation error instead of
                    // returning null.
                    throw new DeserValidationException("parent MatType");
            }
            // Only Vendor and Bin are set after construction, and AddSizeCost then links the new
            // entry into its parent material.
            if(sc != null)
            {
                sc.Vendor = Vendor;
                sc.Bin = Bin;
                parentMat.AddSizeCost(sc);
            }
            return sc;
        }
    }
}
