/*
 * XML shape of a component reference: name, file name, file title and project name, each
 * defaulting to empty, plus a quantity that defaults to one.
 */
using System.Xml.Serialization;

namespace Clp.Repos.Xml
{
    public class Component
    {
        public Component() { }

        [XmlAttribute]
        public string Name = string.Empty;

        [XmlAttribute]
        public string Filename = string.Empty;

        [XmlAttribute]
        public string FileTitle = string.Empty;

        [XmlAttribute]
        public string ProjectName = string.Empty;

        [XmlAttribute]
        public uint Qty = 1; // 'uint=1' corresponds to <comp/> with absent Qty attribute.
    }
}
