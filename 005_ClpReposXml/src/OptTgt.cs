/*
 * XML target entry with an ID, a material ID, an encoded stock thickness and a display name
 * defaulting to empty.
 */
using System.Xml.Serialization;

namespace Clp.Repos.Xml
{
    public class OptTgt
    {
        [XmlAttribute]
        public uint ID;

        [XmlAttribute]
        public uint MaterialID;

        [XmlAttribute]
        public int EncStockThick;

        [XmlAttribute]
        public string DisplayName = string.Empty;
    }
}
