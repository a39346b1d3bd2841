/*
 * Holds three boolean flags and an unsigned count, each written as an XML attribute, and carries
 * no logic.
 */
using System.Xml.Serialization;

namespace Clp.Repos.Xml
{
    public class PresentationState
    {
        [XmlAttribute]
        public bool IsChecked;
        [XmlAttribute]
        public bool IsOverrideRotation;
        [XmlAttribute]
        public bool IsFancyAnnotationStyle;
        [XmlAttribute]
        public uint DoneCount;
    }
}
