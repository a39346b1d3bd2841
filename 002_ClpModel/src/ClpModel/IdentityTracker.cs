/*
 * Maps numeric import IDs to nominal thicknesses, materials, size costs and diagram groups, so
 * that objects read earlier can be looked up by ID later. Each Register overload stores into its
 * own dictionary and overwrites any earlier entry with the same ID. Lookups index the dictionaries
 * directly, so an unregistered ID throws KeyNotFoundException. The typed variants cast with as and
 * return null when the stored object is not of the requested subtype.
 */
using System.Collections.Generic;
using Clp.Materials;
using ClpCore.Dimensions;

namespace ClpModel
{
    public class IdentityTracker
    {
        private Dictionary<uint, NominalDimension> _nomSizes = new Dictionary<uint, NominalDimension>();
        private Dictionary<uint, Material> _materials = new Dictionary<uint, Material>();
        private Dictionary<uint, SizeCost> _sizeCosts = new Dictionary<uint, SizeCost>();
        private Dictionary<uint, DiagramGroup> _diagramGroups = new Dictionary<uint, DiagramGroup>();

        public IdentityTracker()
        {
        }

        public void Register(uint id, NominalDimension nt)
        {
            _nomSizes[id] = nt;
        }

        public void Register(uint id, Material material)
        {
            _materials[id] = material;
        }

        public void Register(uint id, SizeCost sc)
        {
            _sizeCosts[id] = sc;
        }

        public void Register(uint id, DiagramGroup group)
        {
            _diagramGroups[id] = group;
        }

        public Material GetMaterialWithID(uint id)
        {
            return _materials[id];
        }

        public MilledMaterial GetMilledMaterialWithID(uint id)
        {
            return GetMaterialWithID(id) as MilledMaterial;
        }

        /// <summary>
        /// Lets callers test for a thickness before calling GetNomThicknessWithID, which throws on
        /// an unknown ID.
        /// </summary>
        public bool IsNomThicknessIDRegistered(uint id)
        {
            return _nomSizes.ContainsKey(id);
        }

        public NominalDimension GetNomThicknessWithID(uint id)
        {
            return _nomSizes[id];
        }

        public SizeCost GetSizeCostWithID(uint id)
        {
            return _sizeCosts[id];
        }

        public OptSizeCost GetOptSizeCostWithID(uint id)
        {
            return GetSizeCostWithID(id) as OptSizeCost;
        }

        public DiagramGroup GetDiagramGroupWithID(uint id)
        {
            return _diagramGroups[id];
        }

        /// <summary>
        /// A material or size cost of the wrong subtype becomes null here, and the StockSpec
        /// constructor then rejects it with ArgumentNullException.
        /// </summary>
        public StockSpec GetStockSpecWithImportIDs(uint materialID, uint sizeCostID)
        {
            MilledMaterial mat = GetMilledMaterialWithID(materialID);
            OptSizeCost sc = GetOptSizeCostWithID(sizeCostID);
            return new StockSpec(mat, sc);
        }
    }
}
