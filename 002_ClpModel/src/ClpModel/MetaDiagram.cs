/*
 * Holds one diagram's geometry and cut stats for each available GeometryStyle, plus
 * style-independent FixedStats, and builds kerf collections on demand, once per style.
 */
using System.Collections.Generic;

namespace ClpModel
{
    public class MetaDiagram
    {
        private Dictionary<GeometryStyle, DiagramGeometry> _altGeometries;
        private Dictionary<GeometryStyle, KerfCollection> _kerfs = new Dictionary<GeometryStyle, KerfCollection>();
        private Dictionary<GeometryStyle, GeoStats> _geoStats;
        private FixedStats _fixedStats;

        public MetaDiagram(Dictionary<GeometryStyle, DiagramGeometry> altGeometries,
            Dictionary<GeometryStyle, GeoStats> geoStats, FixedStats fixedStats)
        {
            _altGeometries = altGeometries;
            _geoStats = geoStats;
            _fixedStats = fixedStats;
        }

        public GeoStats GetGeoStatsForStyle(GeometryStyle style)
        {
            // A style with no stats entry makes the dictionary indexer throw; only geometry has an
            // availability check.
            return _geoStats[style];
        }

        public FixedStats FixedStats
        {
            get {  return _fixedStats; }
        }

        public bool IsGeometryAvailable(GeometryStyle geometryStyle)
        {
            return _altGeometries.ContainsKey(geometryStyle);
        }

        public DiagramGeometry GetGeometryForStyle(GeometryStyle style)
        {
            return _altGeometries[style];
        }

        internal KerfCollection GetKerfCollectionForStyle(GeometryStyle style, DiagramStack stack)
        {
            KerfCollection kc;
            // A collection is built once per style and cached, so the stack passed on the first
            // request is the one the builder sees, and later stacks get the cached result.
            if (!_kerfs.TryGetValue(style, out kc))
            {
                KerfCollectionBuilder kcb = new KerfCollectionBuilder(stack);
                kc = kcb.CreateCollection();
                _kerfs[style] = kc;
            }
            return kc;
        }
    }
}
