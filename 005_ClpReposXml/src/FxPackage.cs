using System.Collections.Generic;
using System.Xml.Serialization;

namespace Clp.Repos.Xml
{
    public class FxPackage
    {
        /// <summary>
        /// The maximum Fx-Package version which may be deserialized into an instance of Package.
        /// </summary>
        public static int MaxSupportedVersion { get { return _maxSupportedVersion; } }


        /// <summary>
        /// The minimum version at which we have a Schema= attribute, at all. 
        /// </summary>
        public const int VersionFx14 = 2;


        /// <summary>
        /// An absent attribute reads as zero, which never exceeds the supported maximum.
        /// </summary>
        [XmlAttribute]
        public int Schema;

        public Proposal Proposal;

        /// <summary>
        /// The lists are initialised, so an absent element gives an empty list and the conversion
        /// loops run zero times.
        /// </summary>
        public List<NomThickness> NomSizes = new List<NomThickness>();

        public List<OptTgt> OptTargets = new List<OptTgt>();

        public List<MaterialWithSizes> MaterialsWithSizes = new List<MaterialWithSizes>();

        public List<MaterialWithCost> MaterialsWithCosts = new List<MaterialWithCost>();

        public List<BomLineItem> BomLineItems = new List<BomLineItem>();

        public List<Part> Parts = new List<Part>();

        public List<DiagramStack> Diagrams = new List<DiagramStack>();

        public List<Component> Components = new List<Component>();

        public ProjectSettings ProjectSettings = new ProjectSettings();





        /// <summary>
        /// Raising this lets newer schemas past the check in DomainConverter.
        /// </summary>
        private static int _maxSupportedVersion = 2;
    }
}
