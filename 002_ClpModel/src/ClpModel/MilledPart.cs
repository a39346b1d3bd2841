/*
 * A part cut from a milled material. Its finished sizes are reduced by edge banding to give final
 * cut sizes, then enlarged by the material's per-side padding to give rough sizes. It also carries
 * skip data and diagram sequencing info, and compares by value over its sizes, banding, skip
 * fields and material reference.
 */
using System;
using ClpCore;
using ClpCore.Dimensions;
using ClpCore.Parts;
using Clp.Materials;

namespace ClpModel
{
    public class MilledPart : Part
    {
        public MilledPart()
            : base()
        {
            PartStyle = PartStyle.Normal;
            // Equals and GetHashCode call into Banding without a null check, so Banding must stay
            // non-null.
            Banding = new PartBandingSpec();
            DiagramSequenceInfo = new DiagramSequenceInfo();
        }

        #region Properties

        /// <summary>
        /// This is the material of the part.  Heads up that it is the milled material 
        /// only.  The prefinished parts may have ancilliary non-milled materials for 
        /// things like banding and so on.
        /// </summary>
        public MilledMaterial Material { get; set; }

        public Dimension Thickness { get; set; }

        public Dimension FinishedWidth { get; set; }

        public Dimension FinishedLength { get; set; }

        public Dimension FinalCutWidth
        {
            // Finished width less the Front and Back banding decrements.
            get { return Banding.GetFinalCutWidthForPart(this); }
        }

        public Dimension FinalCutLength
        {
            get { return Banding.GetFinalCutLengthForPart(this); }
        }

        /// <summary>
        /// Needs Material set. For example, a finished width of 10 in with two 0.05 in banding
        /// decrements and 0.25 in padding gives a final width of 9.9 in and a rough width of 10.4
        /// in.
        /// </summary>
        public Dimension RoughWidth { get { return FinalCutWidth + (2u * Material.PartPadding); } }

        public Dimension RoughLength { get { return FinalCutLength + (2u * Material.PartPadding); } }

        public PartBandingSpec Banding { get; set; }

        public uint SkipCount { get; set; }

        public SkipReason SkipReason { get; set; }

        public DiagramSequenceInfo DiagramSequenceInfo { get; set; }

        #endregion

        #region Overrides

        public override bool Equals(Object obj)
        {
            //Check for null and compare run-time types.
            if ((null == obj) || (GetType() != obj.GetType()))
                return false;

            if (!base.Equals(obj))
                return false;

            var dst = (MilledPart)obj;
            // Material is compared by reference, so parts match only when they share one material
            // object; CutCount and DiagramSequenceInfo are ignored.
            return Material == dst.Material && Thickness == dst.Thickness && FinishedWidth == dst.FinishedWidth
                && FinishedLength == dst.FinishedLength && Banding.Equals(dst.Banding) && SkipCount == dst.SkipCount && SkipReason == dst.SkipReason;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ (Material != null ? Material.GetHashCode() : 0) ^ Thickness.GetHashCode() ^ FinishedWidth.GetHashCode() ^ FinishedLength.GetHashCode() 
                ^ Banding.GetHashCode() ^ SkipCount.GetHashCode() ^ SkipReason.GetHashCode();
        }
        #endregion
    }
}
