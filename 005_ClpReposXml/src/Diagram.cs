/*
 * XML diagram content: alternate geometries, per-geometry stats matched by list index, and fixed
 * stats.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Clp.Repos.Xml
{
    public class Diagram
    {
        public List<AltGeometry> AltGeometries;
        public List<GeoStats> GeoStatsList;
        public FixedStats FixedStats;
    }
}
