/*
 * Converts a package's XML diagram stacks into domain diagram stacks and attaches each one to its
 * diagram group. BuildDiagrams drives the path: ConvertDiagramStack builds each stack from its
 * stock spec and meta diagram, and the meta diagram converts the drawn parts of every alternate
 * geometry. Groups, materials and size/cost pairs come from the identity tracker. Parts are
 * matched by ordinal against the part list given to the constructor, so the tracker and that list
 * must both be filled before BuildDiagrams runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClpCore.Dimensions;
using ClpModel;

namespace Clp.Repos.Xml
{
    public class DiagramConverter
    {
        /// <summary>
        /// ConvertDrawnPart searches this list, so it must hold every part that any diagram refers
        /// to.
        /// </summary>
        internal DiagramConverter(IdentityTracker idTracker, List<MilledPart> allParts)
        {
            _idTracker = idTracker;
            _allParts = allParts;
        }


        /// <summary>
        /// Stacks are handled in file order, and each one is fully converted before its group is
        /// fetched.
        /// </summary>
        internal void BuildDiagrams(FxPackage fxPkg)
        {
            foreach (var fxDiagramStack in fxPkg.Diagrams)
            {
                ClpModel.DiagramStack diagramStack = ConvertDiagramStack(fxDiagramStack);
                // The group is looked up by the stack's OptTgtID, so groups have to be registered
                // in the tracker before this runs.
                DiagramGroup diagramGroup = _idTracker.GetDiagramGroupWithID(fxDiagramStack.OptTgtID);

                diagramGroup.AddDiagram(diagramStack);
                // Runs once per stack, after the stack has joined its group, so each drawn part
                // records both the group and the stack.
                UpdateDiagramTracking(diagramGroup, diagramStack);
            }
        }

        private void UpdateDiagramTracking(DiagramGroup group, ClpModel.DiagramStack stack)
        {
            // Tell the parts that they're in the diagram.  Important so we know which groups to
            // update should the part change.
            foreach (var dp in stack.CurrentGeometry.Parts)
                dp.Part.DiagramSequenceInfo.AddTracking(group, stack);
        }

        /// <summary>
        /// Builds the domain stack from the count, the current style code, the stock spec, the meta
        /// diagram and PresentationState.DoneCount. A style code outside 0–5 throws
        /// ArgumentOutOfRangeException. A null Diagram or PresentationState throws
        /// NullReferenceException.
        /// </summary>
        public ClpModel.DiagramStack ConvertDiagramStack(Xml.DiagramStack source)
        {
            return new ClpModel.DiagramStack(source.Count
                                   ,FxEnumConverter.ConvertGeometryStyle(source.CurrentGeoStyle)
                                   ,ConvertStockSpec(source.StockSpec)
                                   ,ConvertMetaDiagram(source.Diagram)
                                   ,source.PresentationState.DoneCount);
        }

        public MetaDiagram ConvertMetaDiagram(Diagram diagram)
        {
            var displayGeometries = new Dictionary<GeometryStyle, DiagramGeometry>();
            var geoStatsList      = new Dictionary<GeometryStyle, ClpModel.GeoStats>();

            // Walks AltGeometries by index and takes the stats at the same index from
            // GeoStatsList, so the two lists run in parallel. If GeoStatsList is shorter, the List
            // indexer throws ArgumentOutOfRangeException.
            for (int i = 0; i < diagram.AltGeometries.Count; ++i)
            {
                var altGeo = diagram.AltGeometries[i];

                var geoStyle = FxEnumConverter.ConvertGeometryStyle(altGeo.GeoStyle);

                var domainModelGeo = ConvertGeometry(altGeo.DisplayGeometry); 

                // Assigning through the indexer lets a later geometry with the same style replace
                // an earlier one, where Add would throw. For example, two entries with GeoStyle 1
                // leave only the second RipCuts geometry and its stats.
                displayGeometries[geoStyle] = domainModelGeo;
                geoStatsList[geoStyle]      = diagram.GeoStatsList[i].ToModel(); 
            }

            var fixedStats = diagram.FixedStats.ToModel();

            return new MetaDiagram(displayGeometries, geoStatsList, fixedStats);
        }

        public DiagramGeometry ConvertGeometry(List<Xml.DrawnPart> parts)
        {
            List<ClpModel.DrawnPart> drawnParts = new List<ClpModel.DrawnPart>();

            foreach (var dp in parts)
                drawnParts.Add(ConvertDrawnPart(dp));

            return new DiagramGeometry(drawnParts);
        }

        public ClpModel.DrawnPart ConvertDrawnPart(Xml.DrawnPart dp)
        {
            // Single needs exactly one part with this ordinal: no match or a duplicate throws
            // InvalidOperationException. The search is linear over all parts for each drawn part.
            var part = _allParts.Where(p => p.PartOrdinal == dp.PartOrdinal).Single();

            var convertedDp = new ClpModel.DrawnPart
                ( part
                , dp.IsRotated
                , (Offset)Dimension.FromEncodedInt(dp.OffsetFromRoughStockTL.X, true)
                , (Offset)Dimension.FromEncodedInt(dp.OffsetFromRoughStockTL.Y, true)
                );

            return convertedDp;
        }

        public ClpModel.StockSpec ConvertStockSpec(Xml.StockSpec stockSpec)
        {
            // Both lookups use the XML IDs, so the matching milled material and size/cost pair
            // must already have been registered by the materials pass.
            var material = _idTracker.GetMilledMaterialWithID(stockSpec.MaterialID);
            var sizeCost = _idTracker.GetOptSizeCostWithID(stockSpec.SCID);

            return new ClpModel.StockSpec(material, sizeCost);
        }

        private List<MilledPart> _allParts;
        private IdentityTracker _idTracker;
    }
}
