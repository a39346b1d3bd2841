/*
 * Turns device density into pixel sizes and builds DiagramTileSourceViewArgs, which record where
 * and how large the stock is drawn for a thumbnail or a full-screen view. It also builds painters
 * with one of two annotators. SetDisplayMetrics must run before any dp conversion, margin or font
 * size is used, because they all read the stored metrics. Full-screen args fit the stock's aspect
 * ratio inside zoom-scaled margins, then derive the inches-to-pixels factor from the drawn height.
 */
using System;
using Android.Content;
using Android.Graphics;
using ClpViewModel.Diagrams;
using Android.Util;
using ClpViewModel.Materials;
using ClpViewModel.Utility;

namespace ClpView.Droid
{
    public class DiagramViewComponentFactory
    {
        private const float ThumbnailExternalMargin = 2f;
        private const float FullScreenExternalMarginDP = 60f;
        private const float StockDimFontSizeMinDP = 15f;
        private const float StockDimFontSieMaxDP = 18f;
        private const float SliceDimFontSizeMinDP = 13f;
        private const float SliceDimFontSizeMaxDP = 17f;
        private const float PartDimFontSizeMinDP = 12f;
        private const float PartDimFontSizeMaxDP = 15f;

        /// <summary>
        /// A pixel margin kept on each side of the stock in full-screen views; it is multiplied by
        /// the zoom wherever it is used.
        /// </summary>
        private static float s_fullScreenExternalMarginPx;

        /// <summary>
        /// These font sizes hold pixel values only after SetDisplayMetrics has run.
        /// </summary>
        public static float StockDimFontSizeMinPx;
        public static float StockDimFontSizeMaxPx;
        public static float SliceDimFontSizeMinPx;
        public static float SliceDimFontSizeMaxPx;
        public static float PartDimFontSizeMinPx;
        public static float PartDimFontSizeMaxPx;

        private static DisplayMetrics s_metrics;

        public DiagramViewComponentFactory()
        {
        }

        public static float ConvertDpToPx(float dp)
        {
            // Rounds to whole pixels; at density 2, 60 dp becomes 120 px.
            return (float) Math.Round(TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, Metrics));
        }

        public static void SetDisplayMetrics(DisplayMetrics metrics)
        {
            s_metrics = metrics;

            s_fullScreenExternalMarginPx = DiagramViewComponentFactory.ConvertDpToPx(FullScreenExternalMarginDP);
            StockDimFontSizeMinPx = DiagramViewComponentFactory.ConvertDpToPx(StockDimFontSizeMinDP);
            StockDimFontSizeMaxPx = DiagramViewComponentFactory.ConvertDpToPx(StockDimFontSieMaxDP);
            SliceDimFontSizeMinPx = DiagramViewComponentFactory.ConvertDpToPx(SliceDimFontSizeMinDP);
            SliceDimFontSizeMaxPx = DiagramViewComponentFactory.ConvertDpToPx(SliceDimFontSizeMaxDP);
            PartDimFontSizeMinPx = DiagramViewComponentFactory.ConvertDpToPx(PartDimFontSizeMinDP);
            PartDimFontSizeMaxPx = DiagramViewComponentFactory.ConvertDpToPx(PartDimFontSizeMaxDP);
        }

        public static DisplayMetrics Metrics
        {
            get { return s_metrics; }
        }

        /// <summary>
        /// Thumbnails take their scale factor from the caller, so a whole group can share one
        /// inches-to-pixels ratio.
        /// </summary>
        public static DiagramTileSourceViewArgs CreateThumbnailArgs(BDSize viewSize, DetailDiagramContext context, float groupScaleFactor)
        {
            var args = new DiagramTileSourceViewArgs();

            args.Scale = 1;
            args.ScaledViewSize = viewSize;
            args.Orientation = GrainOrientaion.Horizontal;
            args.Model2ViewScaleFactor = groupScaleFactor;

            StockVM stockVM = context.DiagramVM.StockVM;
            // The drawn width follows the anti-grain rough width and the drawn height follows the
            // with-grain length, each rounded to whole pixels.
            args.StockSizeDrawn.Width = (float) Math.Round(groupScaleFactor*stockVM.RoughWidthAntiGrain.Inches);
            args.StockSizeDrawn.Height = (float) Math.Round(groupScaleFactor*stockVM.RoughLengthWithGrain.Inches);
            
            args.StockOffset.X = DiagramViewComponentFactory.ThumbnailExternalMargin;
            // With a view height of 100 and a drawn stock width of 40, the y offset is 70, half
            // the stock width below the vertical middle.
            float y = viewSize.Height / 2 + args.StockSizeDrawn.Width / 2;
            args.StockOffset.Y = (float) Math.Round(y);

            args.OriginLocation = OriginLocation.TopLeft;

            return args;
        }

        public static DiagramTileSourceViewArgs CreateFullScreenArgs(BDSize baselineViewSize, DetailDiagramContext context, float scale)
        {
            var args = new DiagramTileSourceViewArgs();

            args.Scale = scale;
            // The scaled view size is the baseline times the zoom; 1080x1920 at zoom 2 gives
            // 2160x3840.
            args.ScaledViewSize = baselineViewSize*scale;
            args.Orientation = GrainOrientaion.Vertical;

            //position the stock so that as much as possible is shown
            RectF rcStock = DiagramViewComponentFactory.GetStockSizeAndPositionForGrainVertical(args.ScaledViewSize, scale, context.DiagramVM.AspectRatio);
            // The Model2ViewScaleFactor below divides this rounded height by the stock length; 800
            // px for 96 in gives about 8.33 px per inch.
            args.StockSizeDrawn.Width = (float) Math.Round(rcStock.Width());
            args.StockSizeDrawn.Height = (float) Math.Round(rcStock.Height());
            args.StockOffset.X = (float) Math.Round(rcStock.Left);
            args.StockOffset.Y = (float) Math.Round(rcStock.Top);

            //Model2ViewScaleFactor is a way of converting from inches to scaled (abstract) view coordinates
            args.Model2ViewScaleFactor = args.StockSizeDrawn.Height/(float)context.DiagramVM.StockVM.RoughLengthWithGrain.Inches;

            args.OriginLocation = OriginLocation.TopLeft;

            return args;
        }

        public static DiagramPainter CreateThumbnailPainter()
        {
            var annotator = new NullAnnotator();
            return new DiagramPainter(annotator);
        }

        public static DiagramPainter CreateDetailedPainter()
        {
            var annotator = new DiagramAnnotator();
            return new DiagramPainter(annotator);
        }

        /// <summary>
        /// The fit is chosen by comparing aspect ratios. With a 1000x2000 scaled view, a 60 px
        /// margin, zoom 1 and stock aspect 0.25, the space left is 880x1880 (ratio 0.468 &gt;
        /// 0.25), so height limits the stock: 470x1880, at x 265, y 60.
        /// </summary>
        private static RectF GetStockSizeAndPositionForGrainVertical(BDSize scaledViewSize, float scale, float stockAspectRatio)
        {
            float w = scaledViewSize.Width - 2*s_fullScreenExternalMarginPx*scale;
            float h = scaledViewSize.Height - 2*s_fullScreenExternalMarginPx*scale;

            float aspectRatio = w/h;
            bool isLandscape = aspectRatio > stockAspectRatio;

            float innerW, innerH, inner_x, inner_y;
            if (isLandscape)
            {
                innerH = h;
                innerW = stockAspectRatio*h;
                inner_x = scaledViewSize.Width / 2 - innerW / 2;
                inner_y = s_fullScreenExternalMarginPx * scale;

            }
            else
            {
                innerW = w;
                innerH = w/stockAspectRatio;
                inner_x = s_fullScreenExternalMarginPx*scale;
                inner_y = scaledViewSize.Height/2 - innerH/2;
            }

            RectF rcStock = new RectF(inner_x, inner_y, inner_x + innerW, inner_y + innerH);

            return rcStock;
        }
    }
}
