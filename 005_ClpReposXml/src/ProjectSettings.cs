/*
 * Holds project-level options as XML attributes plus a Notes child element, and converts them into
 * domain project settings.
 */
using System.Xml.Serialization;
using ClpModel;
using ClpCore.Exceptions;

namespace Clp.Repos.Xml
{
    public class ProjectSettings
    {
        [XmlAttributeAttribute]
        public string Name = string.Empty;

        [XmlAttributeAttribute]
        public uint PrimaryMat;
        [XmlAttributeAttribute]
        public uint SecondaryMat;
        [XmlAttributeAttribute]
        public uint PrimaryBanding;
        [XmlAttributeAttribute]
        public uint SecondaryBanding;
        [XmlAttributeAttribute]
        public int PrimaryObj;
        [XmlAttributeAttribute]
        public int PackingStratPrimary;
        [XmlAttributeAttribute]
        public int PackingStratSecondary;
        [XmlAttributeAttribute]
        public int PackingStratOther;

        [XmlAttributeAttribute]
        public bool UseOffCutsFirst = false;
        [XmlAttributeAttribute]
        public bool UseInvFirst = false;
        [XmlAttributeAttribute]
        public int ARMethod;
        [XmlAttributeAttribute]
        public int CutTrackMethod;

        public string Notes = string.Empty;

        /// <summary>
        /// Only Name and the cut-tracking method are carried into the domain object. The method is
        /// converted from the stored integer together with the schema number that BuildProject
        /// passes in from the package.
        /// </summary>
        internal ClpModel.ProjectSettings ToDomainModel(int schema)
        {
            ClpModel.ProjectSettings domSettings = new ClpModel.ProjectSettings();
            domSettings.Name = Name;
            domSettings.CutTrackingMethod = FxEnumConverter.ConvertCutCountTrackingMethod(CutTrackMethod, schema);
            return domSettings;
        }
    }
}
