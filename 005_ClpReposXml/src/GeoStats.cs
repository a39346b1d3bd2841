using System.Xml.Serialization;

namespace Clp.Repos.Xml
{
    public class GeoStats
    {
        [XmlAttribute]
        public uint NumCutsWithPadding;

        [XmlAttribute]
        public double CutLengthInchesWithPadding;

        [XmlAttribute]
        public uint NumCutsWithoutPadding;

        [XmlAttribute]
        public double CutLengthInchesWithoutPadding;


        /// <summary>
        /// Cut counts pass through unchanged, and lengths are narrowed to float. "With" padding
        /// maps to "Including", "Without" to "Excluding".
        /// </summary>
        internal ClpModel.GeoStats ToModel()
        {
            return new ClpModel.GeoStats()
                       {
                           NumberOfCutsIncludingPadding     = NumCutsWithPadding,
                           NumberOfCutsExcludingPadding     = NumCutsWithoutPadding, 
                           CutLengthInchesIncludingPadding  = (float) CutLengthInchesWithPadding,
                           CutLengthInchesExcludingPadding  = (float) CutLengthInchesWithoutPadding
                       };
        }
    }
}
