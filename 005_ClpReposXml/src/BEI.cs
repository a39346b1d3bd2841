/*
 * XML record that carries an integer Status and an unsigned material ID as attributes.
 */
using System.Xml.Serialization;

namespace Clp.Repos.Xml
{
    public class BEI
    {
        [XmlAttribute]
        public int Status;

        [XmlAttribute]
        public uint MatID;

        public BEI()
        {
        }
    }
}
