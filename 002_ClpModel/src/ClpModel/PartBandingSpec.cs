/*
 * Records which banding entry, if any, covers each of a part's four edges and turns them into size
 * reductions: Front and Back shrink the width, Left and Right shrink the length.
 */
using ClpCore.Dimensions;
using Clp.Materials;

namespace ClpModel
{
    public class PartBandingSpec
    {
        #region Properties

        public BandingSizeCost Front { get; set; }

        public BandingSizeCost Back { get; set; }

        public BandingSizeCost Left { get; set; }

        public BandingSizeCost Right { get; set; }

        #endregion

        #region Methods

        public bool IsAnyEdgeBanded()
        {
            return Front != null || Back != null || Left != null || Right != null;
        }

        public Dimension GetFinalCutWidthForPart(MilledPart part)
        {
            var decrement = GetWidthDecrementForPart(part);

            // An unbanded edge counts as zero; Front and Back decrements of 0.02 in and 0.03 in
            // take a 12 in finished width to 11.95 in.
            return part.FinishedWidth.DecrementedBy(decrement);
        }

        public Dimension GetFinalCutLengthForPart(MilledPart part)
        {
            var decrement = GetLengthDecrementForPart(part);
            return part.FinishedLength.DecrementedBy(decrement);
        }

        public Offset GetWidthDecrementForPart(MilledPart part)
        {
            var decrement = (Back == null ? Offset.Zero : Back.ThicknessDecrement) +
                            (Front == null ? Offset.Zero : Front.ThicknessDecrement);
            return decrement;
        }

        public Offset GetLengthDecrementForPart(MilledPart part)
        {
            // Left and Right decrements work the same way on the length; with no banding the
            // decrement is zero.
            var decrement = (Left == null ? Offset.Zero : Left.ThicknessDecrement) +
                            (Right == null ? Offset.Zero : Right.ThicknessDecrement);
            return decrement;
        }

        #endregion

        #region Hashing

        public override bool Equals(object obj)
        {
            //Check for null and compare run-time types.
            if ((null == obj) || (GetType() != obj.GetType()))
                return false;

            var dst = (PartBandingSpec)obj;
            // Edges compare by reference, so two specs match only when each edge holds the same
            // banding object or both are null.
            return Front == dst.Front && Back == dst.Back && Left == dst.Left && Right == dst.Right;
        }

        public override int GetHashCode()
        {
            return (Front != null ? Front.GetHashCode() : 0) ^ (Back != null ? Back.GetHashCode() : 0) ^ (Left != null ? Left.GetHashCode() : 0) ^ (Right != null ? Right.GetHashCode() : 0);
        }

        #endregion
    }
}
