/*
 * Encoded integer offset stored as L and T attributes, decoded by DiagramConverter.
 */
using System.Xml.Serialization;

namespace Clp.Repos.Xml
{
    public class EncodedOffset
    {
        [XmlAttribute("L")]
        public int X;

        [XmlAttribute("T")]
        public int Y;
    }
}
