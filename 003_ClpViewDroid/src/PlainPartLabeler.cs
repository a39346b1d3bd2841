/*
 * Draws a one-line label along a narrow part: the part number, then one space's width later, the
 * two dimensions. ApplyTransform first insets the rectangle by 3 dp. It then puts the origin at
 * the centre of the inset rectangle's minimum-Y edge, flips Y and rotates -90 so the text runs
 * along the part. Both the number and dim font sizes follow the diagram scale within dp bounds.
 * The Paints are static and shared, so their sizes are reset on each call.
 */
using Android.Graphics;
using ClpCore.Formatting;
using ClpModel;
using ClpViewModel.Utility;

namespace ClpView.Droid
{
    /// <summary>
    /// Draws a simple centered label.  Used when parts are long and skinny 
    /// </summary>
    public class PlainPartLabeler : PartLabelerBase
    {
        #region Private Static Methods

        private static float PartInnerMarginPx
        {
            get { return DiagramViewComponentFactory.ConvertDpToPx(PartInnerMarginDp); }
        }

        private static float MinDimFontSizePx
        {
            get { return DiagramViewComponentFactory.ConvertDpToPx(MinDimFontSizeDp); }
        }

        private static float MaxDimFontSizePx
        {
            get { return DiagramViewComponentFactory.ConvertDpToPx(MaxDimFontSizeDp); }
        }

        private static float MinPartNumberSizePx
        {
            get { return DiagramViewComponentFactory.ConvertDpToPx(MinPartNumberSizeDp); }
        }

        private static float MaxPartNumberSizePx
        {
            get { return DiagramViewComponentFactory.ConvertDpToPx(MaxPartNumberSizeDp); }
        }

        #endregion

        #region Static Fields

        private const float MinDimFontSizeDp = 12f;
        private const float MaxDimFontSizeDp = 15f;
        private const float MinPartNumberSizeDp = 15f;
        private const float MaxPartNumberSizeDp = 20f;
        /// <summary>
        /// Created once in the static constructor with colours from Skin; DrawLabel sets their
        /// TextSize every time before drawing.
        /// </summary>
        private static Paint s_numPaint;
        private static Paint s_dimPaint;
        private const float PartInnerMarginDp = 3f;

        #endregion

        #region Constructors

        public PlainPartLabeler()
        {
        }

        static PlainPartLabeler()
        {
            s_numPaint = new Paint {Color = Skin.PartNumColor};
            s_numPaint.AntiAlias = true;
            s_dimPaint = new Paint { Color = Skin.PartDimensionColor };
            s_dimPaint.AntiAlias = true;
        }

        #endregion

        #region Methods

        public override void DrawLabel(Canvas canvas, DrawnPart part, RectF rcPart, float scale)
        {
            // Save, paired with the final Restore, keeps the transform from ApplyTransform and the
            // later shift from carrying over to the next part drawn on this canvas.
            canvas.Save();
            ApplyTransform(canvas, rcPart);

            // The number size is chosen from the scale between 15 dp and 20 dp converted to
            // pixels.
            s_numPaint.TextSize = DrawUtility.FontSizeForScale(scale, min: MinPartNumberSizePx,
                                                               max: MaxPartNumberSizePx);
            var pt = new PointF { X = 0, Y = 0 };
            DimensionDrawUtility.DrawTextAtPoint(pt, part.Number(), TextHorizontalAlign.Left,
                                                 TextVerticalAlign.Center, s_numPaint, canvas);

            // The gap is the width of the number plus one space, measured with the number's paint.
            // For part "12", the text "12 " is measured.
            var padding = s_numPaint.MeasureText(part.Number() + " ");
            // Shifting the canvas means the same pt (0,0) now marks where the dimensions begin,
            // just after the number.
            canvas.Translate(deltaX: padding, deltaY: 0);

            // The dimension font uses its own 12 dp to 15 dp range, so it can differ from the
            // number's size at the same scale.
            s_dimPaint.TextSize = DrawUtility.FontSizeForScale(scale, MinDimFontSizePx, MaxDimFontSizePx);
            // The anti-grain dimension is passed first and the with-grain dimension second.
            var dims = new DimensionLabelArgs(part.DrawnDimAntiGrain(), part.DrawnDimWithGrain());
            var argsDims = new BDStringAttributes()
            {
                VAlign = TextVerticalAlign.Bottom,
                HAlign = TextHorizontalAlign.Left
            };
            DimensionDrawUtility.DrawCompoundDimAtPoint(pt, dims, argsDims, s_dimPaint, canvas);
            
            canvas.Restore();
        }

        private void ApplyTransform(Canvas canvas, RectF rcPart)
        {
            // The inset is applied before the edge and midpoint are read, so the label starts 3 dp
            // inside the part.
            rcPart.Inflate(-PartInnerMarginPx);

            //make (0,0) of our canvas the origin of our part, up and to the right from that is +Y, +X
            canvas.Translate(deltaX: rcPart.GetMidX(), deltaY: rcPart.GetMinY()); 

            //Android has a screen convention with Y increasing downward; invert
            canvas.Scale(sx: 1, sy: -1);

            //put the text along the length of the part, with the second dimension toward the center of the part
            canvas.Rotate(degrees: -90);
        }

        #endregion
    }
}
