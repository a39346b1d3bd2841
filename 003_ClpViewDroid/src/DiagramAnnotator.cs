/*
 * Draws annotations over a detail diagram. SliceSizeLabeler draws the slice-size marks, and this
 * class then draws two stock dimension lines with arrowheads and labels: the rough width along one
 * edge and the rough length, rotated, along the other. It also picks the part labeler for a
 * context through PartLabelerBase. Sizes are kept in dp and converted to pixels each time they are
 * read. One Paint per instance is reused for every line and label, and its text size is reset from
 * the diagram scale on each draw.
 */
using Android.Graphics;
using ClpCore.Diagrams;
using ClpCore.Dimensions;
using ClpModel;
using ClpViewModel.Diagrams;
using ClpViewModel.Utility;

namespace ClpView.Droid
{
    /// <summary>
    /// Decorates the diagram with labels for the stock dimensions, and slice sizes.
    /// </summary>
    public class DiagramAnnotator : IDiagramAnnotator
    {
        #region Private Static Methods

        /// <summary>
        /// Each getter converts on every read, so the pixel value follows whatever ConvertDpToPx
        /// returns at drawing time.
        /// </summary>
        private static float ArrowLengthPx
        {
            get { return DiagramViewComponentFactory.ConvertDpToPx(ArrowLengthDp); }
        }

        private static float ExternalDimMarginPx
        {
            get { return DiagramViewComponentFactory.ConvertDpToPx(ExternalDimMarginDp); }
        }

        private static float StopLineSizePx
        {
            get { return DiagramViewComponentFactory.ConvertDpToPx(StopLineSizeDp); }
        }

        private static float LabelOffsetPx
        {
            get { return DiagramViewComponentFactory.ConvertDpToPx(LabelOffsetDp); }
        }

        #endregion

        #region Fields

        private const float StopLineSizeDp = 10;
        private const float ArrowLengthDp = 7;
        private const float ExternalDimMarginDp = 11;
        private const float LabelOffsetDp = 15;

        /// <summary>
        /// Shared by all lines and labels this instance draws; DrawStockDimensions overwrites its
        /// TextSize on every call.
        /// </summary>
        private Paint _paint;

        #endregion

        #region Constructors

        public DiagramAnnotator()
        {
            _paint = new Paint {Color = Skin.StockDimLineColor};
            _paint.AntiAlias = true;
            // The stock dimension lines are 2 dp thick after conversion to pixels.
            _paint.StrokeWidth = DiagramViewComponentFactory.ConvertDpToPx(2);
        }

        #endregion

        #region Methods

        public void Draw(Canvas canvas, DetailDiagramContext context, DiagramTileSourceViewArgs args)
        {
            // Slice labels are drawn first and stock dims second, so the stock dims paint over any
            // slice marks they overlap.
            SliceSizeLabeler.Draw(canvas, context, args);
            DrawStockDimensions(canvas, context, args);
        }

        public PartLabelerBase GetPartLabeler(DetailDiagramContext context)
        {
            return PartLabelerBase.CreateLabelerForContext(context);
        }

        private void DrawStockDimensions(Canvas canvas, DetailDiagramContext context, DiagramTileSourceViewArgs args)
        {
            // The label font grows or shrinks with args.Scale, within the stock-dim minimum and
            // maximum pixel sizes.
            _paint.TextSize = DrawUtility.FontSizeForScale(args.Scale, DiagramViewComponentFactory.StockDimFontSizeMinPx,
                DiagramViewComponentFactory.StockDimFontSizeMaxPx);

            //Android drawing uses a negative Shift, must be something with View Conventions and transforms
            canvas.Save();
            // The flip makes +Y point up, the model's convention. The outer Save before it and the
            // Restore at the end keep the flip from leaking to later drawing.
            canvas.Scale(1, -1);

            canvas.Save();
            // This moves the origin past the stock's drawn height plus the external margin, so the
            // width line runs parallel to the stock edge outside it. The sign is negative because
            // Y was flipped just above.
            canvas.Translate(0, -args.StockSizeDrawn.Height - ExternalDimMarginPx);
            // The drawn width is paired with the anti-grain rough width, and the drawn height,
            // below, with the with-grain rough length.
            DrawDimLineAndLabel(canvas, args.StockSizeDrawn.Width, context.DiagramVM.StockVM.RoughWidthAntiGrain,
                DimLocation.AboveLine);
            canvas.Restore();

            canvas.Save();
            // This shifts the origin past the drawn width plus the margin. The -90 rotation then
            // turns local X so the line, which DrawDimLineAndLabel always draws along X, runs
            // beside the stock's height.
            canvas.Translate(args.StockSizeDrawn.Width + ExternalDimMarginPx, 0);
            canvas.Rotate(-90);
            var loc2 = DimLocation.BelowLine;
            DrawDimLineAndLabel(canvas, args.StockSizeDrawn.Height, context.DiagramVM.StockVM.RoughLengthWithGrain,
                loc2);
            canvas.Restore();

            // Every Save in this method has a matching Restore, so the canvas leaves in the state
            // it arrived.
            canvas.Restore();
        }

        /// <summary>
        /// Everything is drawn along local X from 0 to drawnLineLength, with each end inset by half
        /// a pixel. That includes two stop ticks StopLineSizePx tall centred on the line, the line
        /// itself, and two strokes at each end forming outward arrowheads ArrowLengthPx long. The
        /// dimension label is drawn last.
        /// </summary>
        private void DrawDimLineAndLabel(Canvas canvas, float drawnLineLength, Dimension dim,
                                         DimLocation dimLocation)
        {
            // Left-Bottom
            canvas.DrawLine(0.5f, StopLineSizePx/2, 0.5f, -StopLineSizePx/2, _paint);

            // Right-Top
            canvas.DrawLine(drawnLineLength - 0.5f, StopLineSizePx/2, drawnLineLength - 0.5f,
                            -StopLineSizePx/2, _paint);

            // Left-Right, Center
            canvas.DrawLine(0.5f, -0.5f, drawnLineLength - 0.5f, -0.5f, _paint);

            // Left Edge Arrow   /
            canvas.DrawLine(ArrowLengthPx, StopLineSizePx/2, 0.5f, -0.5f, _paint);

            // Left Edge Arrow   \
            canvas.DrawLine(0.5f, -0.5f, ArrowLengthPx, -StopLineSizePx/2, _paint);

            // Right Edge Arrow  \
            canvas.DrawLine(drawnLineLength - 0.5f - ArrowLengthPx, StopLineSizePx/2, drawnLineLength - 0.5f, -0.5f,
                            _paint);

            // Right Edge Arrow  /
            canvas.DrawLine(drawnLineLength - 0.5f, -0.5f, drawnLineLength - 0.5f - ArrowLengthPx,
                            -StopLineSizePx/2, _paint);

            // draw dim
            var alignY = TextVerticalAlign.Center; // is default for DimLocation.OnLine
            var yPosition = 0f;
            // With LabelOffsetDp = 15, AboveLine puts the label's bottom at y = -15 dp and
            // BelowLine puts its top at y = +15 dp. Any other value keeps it centred at y = 0.
            if (dimLocation == DimLocation.AboveLine)
            {
                alignY = TextVerticalAlign.Bottom;
                yPosition = -LabelOffsetPx;
            }
            else if (dimLocation == DimLocation.BelowLine)
            {
                alignY = TextVerticalAlign.Top;
                yPosition = LabelOffsetPx;
            }

            // The label is centred on the line at a whole pixel. For a 301 px line, 150.5 rounds
            // to 150, because Math.Round defaults to rounding halves to even.
            var pt = new PointF((float) System.Math.Round(drawnLineLength/2), yPosition);
            var attrs = new BDStringAttributes
            {
                HAlign = TextHorizontalAlign.Center,
                VAlign = alignY,
            };
            // This call passes scaleToLargestFont as true, where the part labelers pass false.
            DimensionDrawUtility.DrawDimAtPoint(pt, dim, attrs, _paint, canvas, scaleToLargestFont: true);
        }

        /// <summary>
        /// Used to position dimensions for external edges for a DrawnPart
        /// </summary>
        private enum DimLocation
        {
            AboveLine, // dim placed above/left of the dim line, Center, Bottom vertical alignment
            BelowLine, // dim placed below/right of the dim line, Center, Top vertical alignment
            OnLine // Center vertical alignment
        }

        #endregion
    }
}
