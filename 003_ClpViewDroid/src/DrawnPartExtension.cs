/*
 * Maps a drawn part's model measurements into the grain-vertical drawing frame, where x runs
 * across the grain and y runs with it. A part's length and width swap when it is rotated. The
 * part's number for labels comes from its ordinal.
 */
using System.Drawing;
using ClpModel;
using ClpCore.Dimensions;

namespace ClpView.Droid
{
    public static class DrawnPartExtension
    {
        public static PointF OffsetFromRoughStockInchesGrainVertical(this DrawnPart dp)
        {
            return new PointF((float)dp.AntiGrainOffset.Inches, (float)dp.WithGrainOffset.Inches);
        }

        public static Dimension DrawnDimAntiGrain(this DrawnPart dp)
        {
            // Unrotated, the rough width runs across the grain; a rotated 10 x 3 part puts its
            // length of 10 across the grain instead.
            return dp.IsRotated ? dp.Part.RoughLength : dp.Part.RoughWidth;
        }

        public static Dimension DrawnDimWithGrain(this DrawnPart dp)
        {
            return dp.IsRotated ? dp.Part.RoughWidth : dp.Part.RoughLength;
        }

        public static SizeF SizeAsDrawnInchesGrainVertical(this DrawnPart dp)
        {
            return new SizeF((float) dp.DrawnDimAntiGrain().Inches, (float) dp.DrawnDimWithGrain().Inches);
        }

        public static string Number(this DrawnPart dp)
        {
            return ((Part)dp.Part).PartOrdinal.ToString();  //number of part cut from original stock (as opposed to the ordinal number of part in the diagram)
        }
    }
}
