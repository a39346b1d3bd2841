using System.Xml.Serialization;
using ClpCore.Dimensions;
using ClpModel;
using ClpCore.Exceptions;
using ClpCore.Parts;

namespace Clp.Repos.Xml
{
    public class Part
    {
        [XmlAttribute]
        public int PartType;

        [XmlAttribute]
        public uint Ord;

        [XmlAttribute]
        public string Description = string.Empty;

        [XmlAttribute]
        public double ExtQty;

        [XmlAttribute]
        public uint Copies;

        [XmlAttribute]
        public double Qty;

        [XmlAttribute]
        public uint NestedCompQty;

        [XmlAttribute]
        public string SA = string.Empty;

        [XmlAttribute]
        public string CompID = string.Empty;

        [XmlAttribute]
        public string NestedCompNames = string.Empty;

        [XmlAttribute]
        public string Info = string.Empty;

        /// <summary>
        /// Without an XmlAttribute mark, XmlSerializer reads and writes Notes as a child element
        /// rather than as an attribute.
        /// </summary>
        public string Notes = string.Empty;

        [XmlAttribute]
        public int T;

        [XmlAttribute]
        public int FinishedW;

        [XmlAttribute]
        public int FinishedL;

        [XmlAttribute]
        public int RoughW;

        [XmlAttribute]
        public int RoughL;

        [XmlAttribute]
        public int SkipReason;
        [XmlAttribute]
        public uint SkipCount;

        [XmlAttribute]
        public uint MatID;
        [XmlAttribute]
        public int MatSpec;
        [XmlAttribute] 
        public bool CR;

        /// <summary>
        /// Each edge's banding is a child element named after the edge (Front, Back, Left, Right),
        /// not after the field.
        /// </summary>
        [XmlElement("Front")]
        public BEI BandFront = new BEI();
        [XmlElement("Back")]
        public BEI BandBack = new BEI();
        [XmlElement("Left")]
        public BEI BandLeft = new BEI();
        [XmlElement("Right")]
        public BEI BandRight = new BEI();

        [XmlAttribute]
        public ulong OptTgtID;

        [XmlAttribute]
        public string UserID;

        [XmlAttribute]
        public bool Done;

        [XmlAttribute]
        public uint Cut;

        /// <summary>
        /// For milled parts, MatID is read as a material ID and cast to MilledMaterial, so an entry
        /// of another type makes the cast throw InvalidCastException. Thickness and finished sizes
        /// are decoded with the flag false, while size-cost dimensions pass true.
        /// </summary>
        internal MilledPart ToDomainModelMilled(IdentityTracker idTracker)
        {
            if (FxEnumConverter.ConvertPartStyle(PartType) != PartStyle.Milled) throw new System.InvalidOperationException();
            // Zero is accepted and only values below zero are rejected; the same check guards the
            // labor and other conversions.
            if (ExtQty < 0) throw new DeserValidationException("ExtQty negative");

            MilledPart p = new MilledPart()
            {
                PartOrdinal = Ord,
                Description = Description,
                ExtQty = ExtQty,
                SkipCount = SkipCount,
                SkipReason = FxEnumConverter.ConvertSkipReason(SkipReason),
                SubAssy = SA,
                Info = Info,
                Notes = Notes,
                Thickness = Dimension.FromEncodedInt(T, false),
                FinishedWidth = Dimension.FromEncodedInt(FinishedW, false),
                FinishedLength = Dimension.FromEncodedInt(FinishedL, false),
                Material = (Clp.Materials.MilledMaterial)idTracker.GetMaterialWithID(MatID),
                Banding = CreateDomainBanding(idTracker),
                CutCount = Cut,
                Checked = Done
            };
            return p;
        }

        /// <summary>
        /// Each edge is handled on its own, and an edge whose Status is None keeps whatever
        /// PartBandingSpec's constructor gave it. BEI.MatID is looked up as a size-cost ID, not as
        /// a material ID.
        /// </summary>
        internal PartBandingSpec CreateDomainBanding(IdentityTracker idTracker)
        {
            PartBandingSpec banding = new PartBandingSpec();
            if (BandFront.Status != BEIType.None) banding.Front = (Clp.Materials.BandingSizeCost)idTracker.GetSizeCostWithID(BandFront.MatID);
            if (BandBack.Status != BEIType.None) banding.Back = (Clp.Materials.BandingSizeCost)idTracker.GetSizeCostWithID(BandBack.MatID);
            if (BandLeft.Status != BEIType.None) banding.Left = (Clp.Materials.BandingSizeCost)idTracker.GetSizeCostWithID(BandLeft.MatID);
            if (BandRight.Status != BEIType.None) banding.Right = (Clp.Materials.BandingSizeCost)idTracker.GetSizeCostWithID(BandRight.MatID);
            return banding;
        }

        /// <summary>
        /// The labor and other conversions differ only in the style they check and set. Here MatID
        /// is resolved as a size-cost ID, whereas milled parts resolve the same field as a material
        /// ID.
        /// </summary>
        internal NonMilledPart ToDomainModelLabor(IdentityTracker idTracker)
        {
            if (FxEnumConverter.ConvertPartStyle(PartType) != PartStyle.Labor) throw new System.InvalidOperationException();
            if (ExtQty < 0) throw new DeserValidationException("ExtQty negative");
            NonMilledPart p = new NonMilledPart()
            {
                PartStyle = PartStyle.Labor,
                PartOrdinal = Ord,
                Description = Description,
                ExtQty = ExtQty,
                SubAssy = SA,
                Info = Info,
                Notes = Notes,
                Checked = Done,
                SizeCost = (Clp.Materials.NonMilledSizeCost)idTracker.GetSizeCostWithID(MatID)
            };
            return p;
        }

        /// <summary>
        /// BuildPartsLists sends every style that is neither Milled nor Labor to this method, so
        /// any such style other than Other throws here.
        /// </summary>
        internal NonMilledPart ToDomainModelOther(IdentityTracker idTracker)
        {
            if (FxEnumConverter.ConvertPartStyle(PartType) != PartStyle.Other) throw new System.InvalidOperationException();
            if (ExtQty < 0) throw new DeserValidationException("ExtQty negative");
            NonMilledPart p = new NonMilledPart()
            {
                PartStyle = PartStyle.Other,
                PartOrdinal = Ord,
                Description = Description,
                ExtQty = ExtQty,
                SubAssy = SA,
                Info = Info,
                Notes = Notes,
                Checked = Done,
                SizeCost = (Clp.Materials.NonMilledSizeCost)idTracker.GetSizeCostWithID(MatID)
            };
            return p;
        }
    }
}
