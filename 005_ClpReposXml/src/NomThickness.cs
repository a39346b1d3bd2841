/*
 * XML form of a nominal thickness: its ID, encoded nominal and actual values, and display labels
 * defaulting to empty.
 */
using System.Xml.Serialization;
using ClpCore.Dimensions;
using ClpCore.Exceptions;

namespace Clp.Repos.Xml
{
    public class NomThickness
    {
        [XmlAttribute]
        public uint ID;


        [XmlAttribute]
        public int EncNomVal;

        [XmlAttribute]
        public int EncActual;


        [XmlAttribute]
        public string PureLabel = string.Empty;

        [XmlAttribute]
        public string MMLabel = string.Empty;

 
        internal NominalDimension ToDomainModel()
        {
            // Rejects zero before any decoding, so no nominal size is ever registered under ID 0.
            if (this.ID == 0)
                throw new DeserValidationException("ID may not be zero");

            // The actual value is passed first and the nominal value second, which is the reverse
            // of the field order above.
            var nomDim = new NominalDimension(Dimension.FromEncodedInt(this.EncActual, true), 
                                              Dimension.FromEncodedInt(this.EncNomVal, true));
            return nomDim;
        }
    }
}
