/*
 * Marks the through-cuts outside the stock. An "Ø" sits at the origin. Next to the left edge, a
 * stop line is drawn for each horizontal through-cut kerf, and below the bottom edge, one for each
 * vertical kerf. Each mark is labelled with its distance from the origin. Draw flips Y once. Each
 * edge is drawn inside its own Save and Restore, after padding away from the stock and drawing a
 * starting stop line. Each kerf is offset inside a nested Save and Restore, so offsets never add
 * up. One static Paint serves everything, and its text size is reset for the origin mark and again
 * for each edge.
 */
using System;
using Android.Graphics;
using ClpCore.Diagrams;
using ClpCore.Dimensions;
using ClpViewModel.Diagrams;
using ClpViewModel.Utility;

namespace ClpView.Droid
{
    /// <summary>
    /// Labels the through-cuts of a diagram with their slice sizes.
    /// </summary>
    public class SliceSizeLabeler
    {
        #region Fields

        /// <summary>
        /// Shared by all calls; DrawOriginMark and DrawMarksAndLabels each overwrite its TextSize
        /// before drawing.
        /// </summary>
        private static Paint s_slicePaint;
        private const float StopLineSizeDp = 10f;
        private const float StockToStopLineMarginDp = 10f;
        private const float StopLineToLabelMarginDp = 7f;

        #endregion

        #region Static Methods

        static SliceSizeLabeler()
        {
            s_slicePaint = new Paint {Color = Skin.SliceDimColor};
            s_slicePaint.AntiAlias = true;
            s_slicePaint.StrokeWidth = DiagramViewComponentFactory.ConvertDpToPx(1);
        }
        #endregion


        /// <summary>
        /// Draws a short line at locations along the given edge of the stock, with text labels showing the minimum
        /// distance where a part can be sliced off from the edge
        /// </summary>
        /// 
        public static void Draw(Canvas canvas, DetailDiagramContext context, DiagramTileSourceViewArgs args)
        {
            // The Save and Restore around the whole pass keep the Y flip from reaching what
            // DiagramAnnotator draws next.
            canvas.Save();

            ApplyTransform(canvas);
            DrawOriginMark(canvas, args.Scale);
            DrawAllMarksAndLabels(canvas, context, args);

            canvas.Restore();
        }

        private static void ApplyTransform(Canvas canvas)
        {
            // +Y pointing down is the View convention, but we are drawing in Model space
            // Android drawing uses a negative Shift, must be something with View Conventions and transforms
            canvas.Scale(1, -1);
        }


        /// <summary>
        /// Stop lines are 10 dp long; the two margins below are 10 dp and 7 dp, all converted to
        /// pixels on each read.
        /// </summary>
        private static float StopLineSizePx
        {
            get { return DiagramViewComponentFactory.ConvertDpToPx(10); }
        }

        private static float StockToStopLineMarginPx
        {
            get { return DiagramViewComponentFactory.ConvertDpToPx(10); }
        }

        private static float StopLineToLabelMarginPx
        {
            get { return DiagramViewComponentFactory.ConvertDpToPx(7f); }
        }

        private static void DrawOriginMark(Canvas canvas, float scale)
        {
            // The mark is right-aligned at x = -StopLineSizePx, so it ends one stop-line length
            // left of the origin.
            var x = -StopLineSizePx;
            var y = StopLineSizePx*0.75f; // Fudge this to center the Ø with the stop line
            var pt = new PointF(x: x, y: y);
            const string oMark = "Ø";

            // The origin mark uses the stock-dim font range, while the slice labels use the
            // slice-dim range.
            s_slicePaint.TextSize = DrawUtility.FontSizeForScale(
                scale,
                DiagramViewComponentFactory.StockDimFontSizeMinPx,
                DiagramViewComponentFactory.StockDimFontSizeMaxPx);
            DimensionDrawUtility.DrawTextAtPoint(pt, oMark, TextHorizontalAlign.Right, TextVerticalAlign.Top,
                s_slicePaint, canvas);
        }

        private static void DrawAllMarksAndLabels(
            Android.Graphics.Canvas canvas,
            DetailDiagramContext context,
            DiagramTileSourceViewArgs args)
        {
            // Horizontal through-cuts are labelled along the left edge and vertical ones along the
            // bottom edge.
            var leftKerfs = context.DiagramVM.GetThroughCutKerfs(CutDirection.Horizontal);
            DrawMarksAndLabels(canvas, leftKerfs, TargetEdge.left, args);

            var bottomKerfs = context.DiagramVM.GetThroughCutKerfs(CutDirection.Vertical);
            DrawMarksAndLabels(canvas, bottomKerfs, TargetEdge.bottom, args);
        }

        private static void DrawMarksAndLabels(
                Canvas canvas,
                System.Collections.Generic.List<Kerf> kerfs,
                TargetEdge edge,
                DiagramTileSourceViewArgs args)
        {
            canvas.Save();

            // The text size is reset for each edge because DrawOriginMark left the paint at the
            // stock-dim size.
            s_slicePaint.TextSize = DrawUtility.FontSizeForScale(
                        args.Scale,
                        DiagramViewComponentFactory.SliceDimFontSizeMinPx,
                        DiagramViewComponentFactory.SliceDimFontSizeMaxPx);

            // Padding moves 10 dp out from the stock, and the first stop line drawn here marks
            // offset zero.
            AddPadding(canvas, edge, StockToStopLineMarginPx);
            DrawStopLine(canvas, edge);

            foreach (var kerf in kerfs)
            {
                // A kerf with a negative offset gets neither a stop line nor a label.
                if (kerf.OffsetFromOrigin.IsNegative)
                    continue;

                // The model offset in inches is turned into pixels. For example, 12.5 inches at a
                // factor of 8 gives 100 px along the edge.
                var offset = (float)kerf.OffsetFromOrigin.Inches * args.Model2ViewScaleFactor;
                // This nested Save makes each kerf's offset count from the padded edge start
                // rather than from the previous kerf.
                canvas.Save();

                TranslateByOffset(canvas, offset, args.OriginLocation, edge);
                DrawStopLine(canvas, edge);

                // The label anchor moves past the stop line plus a 7 dp gap, 17 dp in all, so the
                // text clears the line.
                AddPadding(canvas, edge, StopLineSizePx + StopLineToLabelMarginPx);
                // Only Normal kerfs get a text label; any other style gets just the stop line.
                if (kerf.Style == KerfStyle.Normal)
                {
                    DrawSliceSize(canvas, kerf.OffsetFromOrigin, edge);
                }

                canvas.Restore();
            }
            
            canvas.Restore();
        }

        /// <summary>
        /// For the left edge the origin moves by -padding in X; for the bottom edge it moves by
        /// +padding in Y. This is the same outward direction in which GetStopLineEndpoint points
        /// the lines.
        /// </summary>
        private static void AddPadding(Android.Graphics.Canvas canvas, TargetEdge edge, float padding)
        {
            var x = 0f;
            var y = 0f;

            switch (edge)
            {
                case TargetEdge.left:
                    x += -padding;
                    break;
                case TargetEdge.bottom:
                    y += padding;
                    break;
            }

            canvas.Translate(deltaX: x, deltaY: y);
        }

        /// <summary>
        /// On the left edge the offset always moves the origin by -offset in Y. On the bottom edge
        /// the sign of X depends on the origin: a 100 px offset moves +100 in X when the origin is
        /// Left and -100 otherwise.
        /// </summary>
        private static void TranslateByOffset(Android.Graphics.Canvas canvas, float scaledOffset,
                                              OriginLocation origin, TargetEdge edge)
        {
            var x = 0f;
            var y = 0f;

            switch (edge)
            {
                case TargetEdge.left:
                    y = -scaledOffset;
                    break;
                case TargetEdge.bottom:
                    if (origin == OriginLocation.Left)
                    {
                        x = scaledOffset;
                    }
                    else
                    {
                        x = -scaledOffset;
                    }
                    break;
            }
            canvas.Translate(deltaX: x, deltaY: y);
        }

        private static void DrawStopLine(
            Canvas canvas,
            TargetEdge edge)
        {
            var endPt = GetStopLineEndpoint(edge);
            canvas.DrawLine(startX: 0, startY: 0, stopX: endPt.X, stopY: endPt.Y, paint: s_slicePaint);
        }

        /// <summary>
        /// For the left edge the end point is (-StopLineSizePx, 0) and for the bottom edge it is
        /// (0, +StopLineSizePx). Each stop line starts at the current origin and points outward.
        /// </summary>
        private static PointF GetStopLineEndpoint(TargetEdge edge)
        {
            var retVal = new PointF();

            switch (edge)
            {
                case TargetEdge.left:
                    retVal.X = -StopLineSizePx;
                    break;
                case TargetEdge.bottom:
                    retVal.Y = StopLineSizePx;
                    break;
            }
            return retVal;
        }

        private static void DrawSliceSize(
            Canvas canvas,
            Offset offset,
            TargetEdge edge)
        {
            if (offset.IsNegative) return;

            var dim = offset.ToDimension();
            var pt = new PointF(x: 0, y: 0);
            // Right alignment ends the text at the anchor, past the stop line. Text on the left
            // edge is unrotated, and text on the bottom edge is rotated 90°.
            var attrs = new BDStringAttributes
            {
                HAlign = TextHorizontalAlign.Right,
                VAlign = TextVerticalAlign.Center,
                Rotation = GetTextRotation(edge)
            };
            DimensionDrawUtility.DrawDimAtPoint(pt, dim, attrs,
                                            s_slicePaint, canvas, scaleToLargestFont: false);
        }

        private static TextRotation GetTextRotation(TargetEdge edge)
        {
            switch (edge)
            {
                case TargetEdge.left:
                    return TextRotation.Degrees0;
                case TargetEdge.bottom:
                    return TextRotation.Degrees90;
                default:
                    // TargetEdge has only left and bottom, so this branch is reached only by a
                    // value outside the enum.
                    throw new ArgumentOutOfRangeException();
            }
        }

        #region Nested Types

        private enum TargetEdge
        {    
            left,
            bottom
        }

        #endregion
    }
}
