/*
 * XML record of three attributes, MaterialID, SCID and an integer MatType, with no conversion
 * logic.
 */
using System.Xml.Serialization;

namespace Clp.Repos.Xml
{
    public class StockSpec
    {
        [XmlAttributeAttribute]
        public uint MaterialID;
        [XmlAttributeAttribute]
        public uint SCID;
        [XmlAttributeAttribute]
        public int MatType;
    }
}
