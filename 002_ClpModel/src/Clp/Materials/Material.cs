/*
 * A named material of a given class that owns a list of size-cost entries. Two materials are equal
 * when they have the same runtime type, class and name, so package ID and size costs play no part
 * in lookups.
 */
using System;
using System.Collections.Generic;
using ClpCore.Materials;

namespace Clp.Materials
{
    public class Material 
    {
        #region Constructors

        public Material(MaterialClass mt, string name, UInt32 pkgID)
        {
            // Name must be non-null because Equals and GetHashCode dereference it.
            if (name == null) { throw new ArgumentNullException("name"); }

            MatClass = mt;
            Name = name;
            SizeCosts = new List<SizeCost>();
            PkgID = pkgID;
        }

        #endregion

        #region Properties

        public UInt32 PkgID { get; private set; }
        public MaterialClass MatClass { get; private set; }
        public String Name { get; private set; }
        public List<SizeCost> SizeCosts { get; private set; }

        #endregion

        public void AddSizeCost(SizeCost sc) { SizeCosts.Add(sc); }

        #region Equatable, probably never called except by DB

        public override bool Equals(Object obj)
        {
            // Requiring an exact type match keeps a base Material from equalling a MilledMaterial
            // with the same class and name.
            if ((null == obj) || (GetType() != obj.GetType())) { return false; }

            var dst = (Material)obj;
            return MatClass == dst.MatClass && Name.Equals(dst.Name);
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode() ^ MatClass.GetHashCode();
        }

        #endregion

        public static bool IsOptimizable(MaterialClass matClass)
        {
            // Only sheet goods and dimensional lumber count; every other class returns false.
            return matClass == MaterialClass.SheetGoods || MaterialClass.DimLumber == matClass;
        }
    }
}
