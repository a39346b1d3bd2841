/*
 * XML shape of one alternate diagram layout: an integer geometry style code plus its drawn parts
 * as DP elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Clp.Repos.Xml
{
    public class AltGeometry
    {
        [XmlAttribute]
        public int GeoStyle;

        [XmlArray]
        [XmlArrayItem("DP")]
        public List<DrawnPart> DisplayGeometry;

        public AltGeometry()
        {
        }
    }
}
