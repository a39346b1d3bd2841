/*
 * Holds a package's materials and nominal sizes, and seeds two reserved Byproduct materials, Labor
 * then Banding, at construction. New materials go through AddOrGetOriginal, so an equal material
 * collapses onto the stored instance. Size-cost entries can be traced back to the material that
 * owns them.
 */
using System.Collections.Generic;
using System.Linq;
using ClpCore.Dimensions;
using ClpCore.Materials;

namespace Clp.Materials
{
    public class MaterialsDB
    {
        #region Constructors

        public MaterialsDB()
        {
            NominalSizes = new List<NominalDimension>();
            Materials = new List<Material>();
            InitReservedItems();
        } 

        #endregion

        #region Properties

        private Material _labor;
        public virtual Material Labor
        {
            get { return _labor; }
        }

        private Material _banding;
        public virtual Material Banding
        {
            get { return _banding; }
        }

        public virtual List<NominalDimension> NominalSizes { get; private set; }

        public virtual List<Material> Materials { get; private set; }

        #endregion

        #region Methods

        private void InitReservedItems()
        {
            _labor = new Material(MaterialClass.Byproduct, "Labor", 0u);
            Materials.Add(_labor);

            _banding = new Material(MaterialClass.Byproduct, "Banding", 0u);
            Materials.Add(_banding);
        }

        public Material AddOrGetOriginal(Material material)
        {
            // The stored material's Equals decides the match, so adding another Byproduct named
            // Labor returns the reserved _labor object; if more than one stored material matches,
            // SingleOrDefault throws.
            var orig = Materials.SingleOrDefault(m => m.Equals(material));
            if (orig == null)
            {
                Materials.Add(material);
                orig = material;
            }

            return orig;
        }

        public virtual Material FindParentWithSizeCost(SizeCost sc)
        {
            // Contains uses reference equality because no SizeCost type overrides Equals; First
            // throws if no material owns sc.
            var parent = Materials.First(m => m.SizeCosts.Contains(sc));
            return parent;
        }

        public void IndexBandingUsedInProject()
        {
            // Each banding entry's ColorIndex becomes its list position, starting at 0.
            for (int i = 0; i < _banding.SizeCosts.Count; ++i)
            {
                var sizeCost = _banding.SizeCosts[i] as BandingSizeCost;
                sizeCost.ColorIndex = i;
            }
        }

        #endregion
    }
}
