using System.Collections.Generic;
using System.Xml.Serialization;

using ClpCore;
using ClpCore.Materials;
using ClpCore.Dimensions;
using Clp.Materials;
using Clp.Repos.Xml;
using ClpCore.Exceptions;

namespace Clp.Repos.Xml
{
    public class MaterialWithSizes
    {
        [XmlAttribute]
        public uint   ID;

        [XmlAttribute]
        public int    MatType;

        [XmlAttribute]
        public bool HasGrain;

        [XmlAttribute]
        public bool ForcePartRot;

        [XmlAttribute]
        public int    EncKerf;

        [XmlAttribute]
        public int EncPartPad;

        [XmlAttribute]
        public int FCD;

        [XmlAttribute]
        public int PrefStyle;


        [XmlAttribute]
        public string Name = string.Empty;

        public List<SizeCost> SizeCosts = new List<SizeCost>();

        internal Material ToDomainModel()
        {
            // MatType goes through ConvertMatClass, so an unlisted code throws
            // ArgumentOutOfRangeException; the XML ID becomes the material's identifier.
            MilledMaterial m = new MilledMaterial(FxEnumConverter.ConvertMatClass(MatType), this.Name, this.ID);
            // Padding and kerf are stored as encoded integers and decoded with the same true flag
            // used for other dimensions in these files.
            m.PartPadding = Dimension.FromEncodedInt(this.EncPartPad, true);
            m.Kerf        = Dimension.FromEncodedInt(this.EncKerf, true);
            m.HasGrain    = this.HasGrain;

            return m;
        }
    }
}
