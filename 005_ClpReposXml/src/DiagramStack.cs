/*
 * XML diagram stack: OptTgtID keying its group, count, current style code, pin flag, stock spec,
 * diagram content and presentation state.
 */
using System.Xml.Serialization;
using ClpModel;

namespace Clp.Repos.Xml
{
    public class DiagramStack
    {
        [XmlAttribute]
        public uint OptTgtID, Count;

        [XmlAttribute]
        public int CurrentGeoStyle;

        [XmlAttribute]
        public bool IsPinned;

        public StockSpec StockSpec;

        public Diagram Diagram;
        public PresentationState PresentationState;
    }
}
