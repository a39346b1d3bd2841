/*
 * XML form of a priced material entry. The materials pass turns it into a size/cost pair and files
 * that pair into the materials database according to MatType. Type 4 becomes a purchased
 * non-milled pair under a category material, type 6 goes into the shared labor collection, and
 * type 7 becomes a banding pair in the banding collection. The method returns the pair so that the
 * caller can register it under this entry's ID.
 */
using System;
using System.Xml.Serialization;

using ClpCore;
using ClpCore.Materials;
using ClpCore.Dimensions;
using Clp.Materials;
using Clp.Repos.Xml;
using ClpCore.Exceptions;

namespace Clp.Repos.Xml
{
    public class MaterialWithCost
    {
        [XmlAttribute]
        public uint ID;

        [XmlAttribute]
        public int MatType;

        [XmlAttribute]
        public string Name;

        [XmlAttribute]
        public double UnitCost;

        [XmlAttribute]
        public int Units;

        [XmlAttribute]
        public string UnitsString;

        [XmlAttribute]
        public string Vendor;

        [XmlAttribute]
        public string Bin;

        [XmlAttribute]
        public string Markup;

        [XmlAttribute]
        public bool Taxable;

        [XmlAttribute]
        public string Code;

        [XmlAttribute]
        public int EncBandingTD;

        [XmlAttribute]
        public int EncBandingOH;

        [XmlAttribute]
        public int EncBandingH;

        [XmlAttribute]
        public int EncBandingT;

        [XmlAttribute]
        public bool Roll;

        [XmlAttribute]
        public string Category;

        public string Notes;

        /// <summary>
        /// Every branch gives the new pair this entry's ID and converts UnitCost from double to
        /// decimal. A NaN or out-of-range UnitCost makes Convert.ToDecimal throw OverflowException.
        /// </summary>
        internal Clp.Materials.SizeCost ToDomainModel(MaterialsDB materialsDB)
        {
            Clp.Materials.SizeCost sizeCost = null;

            switch (MatType)
            {
                // Fx NonMilledMaterial --> NonMilled Material/SizeCost --> Purchased
                case 4: // MatTypeNonMilled
                    // Vendor and bin are copied only for purchased items; the labor and banding
                    // branches leave them unset.
                    sizeCost = new NonMilledSizeCost(Name, Convert.ToDecimal(UnitCost), FxEnumConverter.ConvertNonMilledUnits(Units), ID);
                    sizeCost.Vendor = Vendor;
                    sizeCost.Bin    = Bin;
                    
                    // Associate a new material with a category, if needed. A material may have more than one size/cost pair.
                    Material m = new Material(ClpCore.Materials.MaterialClass.NonMilled, Category, ID);
                    // Reassigning m matters: the size/cost is added to whichever instance the
                    // database returns. When the database hands back a material it already holds,
                    // the pair joins that material and the freshly built one is dropped.
                    m = materialsDB.AddOrGetOriginal(m);
                    m.AddSizeCost(sizeCost);
                    break;

                // Fx LbrCost (mixed in with MaterialWithCost) --> NonMilled SizeCost --> MaterialsDB.Labor collection
                case 6: // MatTypeLabor
                    // Use cost from entry.

                    sizeCost = new NonMilledSizeCost(Name, Convert.ToDecimal(UnitCost), FxEnumConverter.ConvertNonMilledUnits(Units), ID);
                    // Labor pairs get no material of their own; they go only into the shared Labor
                    // collection.
                    materialsDB.Labor.AddSizeCost(sizeCost);
                    break;

                // Fx StockCost (mixed in with MaterialWithCost) --> BandingSizeCost --> MaterialsDB.Banding collection
                case 7: // MatTypeBanding
                    // The banding pair takes Code, the name, the unit cost, non-milled units and
                    // the EncBandingTD offset decoded through Offset.FromEncodedInt.
                    BandingSizeCost bandingSizeCost = new BandingSizeCost(Code, Name, Convert.ToDecimal(UnitCost), FxEnumConverter.ConvertNonMilledUnits(Units), Offset.FromEncodedInt(EncBandingTD), ID);
                    materialsDB.Banding.AddSizeCost(bandingSizeCost);
                    // The banding pair is returned as a general size/cost, so the caller registers
                    // it like any other pair.
                    sizeCost = bandingSizeCost;
                    break;
                
                // [Err]
                default:
                    // Any other MatType is rejected, including the milled codes 1–3 that
                    // ConvertMatClass accepts.
                    throw new DeserValidationException("MatType");
            }
            return sizeCost;
        }
    }
}
