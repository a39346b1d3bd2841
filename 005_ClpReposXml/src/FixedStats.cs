/*
 * XML form of a diagram's style-independent statistics: rough part area, waste percentage, part
 * perimeter and lineal stock length, all stored as doubles.
 */
using System.Xml.Serialization;

namespace Clp.Repos.Xml
{
    public class FixedStats
    {
        [XmlAttribute]
        public double PartsRoughAreaSqIn;

        [XmlAttribute]
        public double WastePct;

        [XmlAttribute]
        public double PartsPerimInches;

        [XmlAttribute]
        public double LinealStockInches;

        /// <summary>
        /// Copies each value into the domain model narrowed to float, so digits beyond float
        /// precision are dropped.
        /// </summary>
        internal ClpModel.FixedStats ToModel()
        {
            return new ClpModel.FixedStats()
                       {
                           PartsRoughAreaSqIn  = (float) PartsRoughAreaSqIn,
                           WastePct            = (float) WastePct,
                           PartsPerimInches    = (float) PartsPerimInches,
                           LinealStockInches   = (float) LinealStockInches 
                       };
        }
    }
}
