/*
 * XML placement of one part in a diagram: ordinal, rotation flag and encoded offset, under short
 * names.
 */
using System.Xml.Serialization;

namespace Clp.Repos.Xml
{
    public class DrawnPart
    {
        [XmlAttribute("Ord")]
        public uint PartOrdinal;

        [XmlAttribute("Rot")]
        public bool IsRotated;

        [XmlElement("Off")]
        public EncodedOffset OffsetFromRoughStockTL;
    }
}
