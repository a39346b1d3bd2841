/*
 * Labels one part rectangle. It centres the part number at a fixed 25 dp size, then shrinks the
 * rectangle by an 8 dp margin. The with-grain dimension is written rotated 90° at the minimum
 * corner, and the anti-grain dimension is written unrotated and right-aligned at the maximum
 * corner. Each piece of text is drawn between Save and Restore, at a translated origin with Y
 * flipped so text reads upright in model space. The two Paints are static and shared by all
 * instances, so each TextSize is set just before the paint is used.
 */
using Android.Graphics;
using ClpModel;
using ClpViewModel.Utility;

namespace ClpView.Droid
{
    /// <summary>
    /// Draws the part number in the middle of the part, and the part dims around the outside.
    /// </summary>
    public class FancyPartLabeler : PartLabelerBase
    {
        #region Private Static Methods

        private static float PartInnerMarginPx
        {
            get { return DiagramViewComponentFactory.ConvertDpToPx(PartInnerMarginDp); }
        }

        private static float PartNumberSizePx
        {
            get { return DiagramViewComponentFactory.ConvertDpToPx(PartNumberSizeDp); }
        }

        #endregion

        #region Static Fields

        private const float PartInnerMarginDp = 8f;
        private const float PartNumberSizeDp = 25;
        /// <summary>
        /// Created once in the static constructor; their colours come from Skin, and their text
        /// sizes are rewritten on every draw.
        /// </summary>
        private static Paint s_dimPaint;
        private static Paint s_numPaint;

        #endregion

        #region Constructors

        static FancyPartLabeler()
        {
            s_numPaint = new Paint { Color = Skin.PartNumColor };
            s_numPaint.AntiAlias = true;
            s_dimPaint = new Paint { Color = Skin.PartDimensionColor };
            s_dimPaint.AntiAlias = true;
        }

        #endregion

        #region Methods

        public override void DrawLabel(Canvas canvas, DrawnPart part, RectF rcPart, float scale)
        {
            // The number is centred before the rectangle is shrunk, so it uses the full part; the
            // two dims are placed against the reduced rectangle that follows.
            DrawPartNumber(canvas, part, rcPart);
            rcPart.Inflate(-PartInnerMarginPx);
            // The dim font follows the diagram scale, within the part-dim minimum and maximum
            // sizes.
            s_dimPaint.TextSize = DrawUtility.FontSizeForScale(scale,
                                                               DiagramViewComponentFactory.PartDimFontSizeMinPx,
                                                               DiagramViewComponentFactory.PartDimFontSizeMaxPx);

            canvas.Save();

            // The origin sits at the reduced rectangle's minimum corner. The flip that follows
            // makes text read upright with +Y up.
            canvas.Translate(rcPart.GetMinX(), rcPart.GetMinY());
            canvas.Scale(1, -1);

            var args = new BDStringAttributes
            {
                HAlign = TextHorizontalAlign.Left,
                VAlign = TextVerticalAlign.Top,
                Rotation = TextRotation.Degrees90
            };
            // Left/Top alignment with a 90° rotation runs the with-grain dimension along the
            // part's side from this corner; the anti-grain one below uses Right alignment at the
            // opposite corner, so the two do not overlap.
            DimensionDrawUtility.DrawDimAtPoint(new PointF(), part.DrawnDimWithGrain(), args, s_dimPaint,
                                                canvas, scaleToLargestFont: false);
            canvas.Restore();

            canvas.Save();

            canvas.Translate(rcPart.GetMaxX(), rcPart.GetMaxY());
            canvas.Scale(1, -1);

            var args2 = new BDStringAttributes
            {
                HAlign = TextHorizontalAlign.Right,
                VAlign = TextVerticalAlign.Top,
                Rotation = TextRotation.Degrees0
            };
            DimensionDrawUtility.DrawDimAtPoint(new PointF(), part.DrawnDimAntiGrain(), args2, s_dimPaint,
                                                canvas, scaleToLargestFont: false);
            canvas.Restore();
        }

        /// <summary>
        /// The number is drawn at the rectangle's centre with Centre alignment both ways; Save and
        /// Restore confine the translate and flip to this call.
        /// </summary>
        private void DrawPartNumber(Canvas canvas, DrawnPart part, RectF rc)
        {
            canvas.Save();

            canvas.Translate(rc.GetMidX(), rc.GetMidY());
            canvas.Scale(1, -1);

            // The number size is fixed at 25 dp in pixels and, unlike the dims, does not depend on
            // scale.
            s_numPaint.TextSize = PartNumberSizePx;

            var zeroPoint = new PointF();
            DimensionDrawUtility.DrawTextAtPoint(zeroPoint, part.Number(),
                                                 TextHorizontalAlign.Center, TextVerticalAlign.Center,
                                                 s_numPaint, canvas);
            canvas.Restore();
        }

        #endregion
    }
}
