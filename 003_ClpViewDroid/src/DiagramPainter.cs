/*
 * Paints a diagram onto a canvas: the stock rectangle, with a striped grain fill and trim bands
 * where the stock has them, then each part as a filled rectangle with an outline and label, then
 * the annotator's output. Draw first applies the stock offset, plus a -90 degree turn for
 * horizontal grain, so every later step draws in stock-local coordinates scaled by
 * Model2ViewScaleFactor. All paints are static and shared by every painter. The first constructor
 * builds the grain shader and the edge stroke width, both of which need
 * DiagramViewComponentFactory.SetDisplayMetrics to have been called.
 */
using Android.Graphics;
using ClpViewModel.Diagrams;
using ClpModel;

namespace ClpView.Droid
{
    public class DiagramPainter
    {
        private static Paint s_stockFillNoGrain = new Paint {Color = Skin.StockNoGrainColor};
        /// <summary>
        /// Stays null until the first constructor builds the grain shader.
        /// </summary>
        private static Paint s_stockFillWithGrain;
        private static Paint s_trimPaint = new Paint {Color = Skin.StockTrimColor};
        private static Paint s_partPaint = new Paint {Color = Skin.PartColor};
        private static Paint s_selectedPartPaint = new Paint {Color = Skin.SelectedPartColor};
        private static Paint s_partEdgePaint = new Paint {Color = Skin.PartEdgeColor};

        private IDiagramAnnotator _annotator;

        /// <summary>
        /// Widths in dp of the stock-coloured stripe and the grain stripe in the repeating grain
        /// pattern.
        /// </summary>
        private const float WidePatternWidth = 5f;
        private const float NarrowPatternWidth = 2f;

        static DiagramPainter()
        {
            s_stockFillNoGrain.SetStyle(Paint.Style.Fill);
            s_trimPaint.SetStyle(Paint.Style.Fill);
            s_partPaint.SetStyle(Paint.Style.Fill);
            s_selectedPartPaint.SetStyle(Paint.Style.Fill);
            s_partEdgePaint.SetStyle(Paint.Style.Stroke);
        }

        public DiagramPainter(IDiagramAnnotator annotator)
        {
            _annotator = annotator;

            // Only the first painter does this setup, because the null check is on a shared
            // static.
            if (s_stockFillWithGrain == null)
            {
                this.InitGrainShader();
                s_partEdgePaint.StrokeWidth = DiagramViewComponentFactory.ConvertDpToPx(1);   //only need to initialize once. This is here 'cos we don't have a display metrics until we construct an annotator.
            }
        }

        public void Draw(Canvas canvas, DetailDiagramContext context, DiagramTileSourceViewArgs args)
        {
            // The transform must come first because it affects every later draw; parts go over the
            // stock, and the annotator draws last, on top.
            this.ApplyTransform(canvas, args);
            this.DrawStock(canvas, context, args);
            this.DrawParts(canvas, context, args);
            _annotator.Draw(canvas, context, args);
        }

        private void ApplyTransform(Canvas canvas, DiagramTileSourceViewArgs args)
        {   //Stock is drawn in its native coord system (the coord system of the underlying stock image) in the upper right quadrant
            canvas.Translate(args.StockOffset.X, args.StockOffset.Y);

            if (args.IsGrainHorizontal)
            {
                // Rotating by -90 lays the grain-vertical drawing on its side for horizontal-grain
                // views.
                canvas.Rotate(-90);
            }
        }

        private void DrawStock(Canvas canvas, DetailDiagramContext context, DiagramTileSourceViewArgs args)
        {
            RectF rc = new RectF(0, 0, args.StockSizeDrawn.Width, args.StockSizeDrawn.Height);
            // The stock uses the striped grain paint only when the stock view model asks for
            // grain.
            canvas.DrawRect(rc, context.DiagramVM.StockVM.IsDrawGrain ? s_stockFillWithGrain : s_stockFillNoGrain);

            if (context.DiagramVM.StockVM.HasCrossCutTrim)
            {
                // The cross-cut trim is a full-width band as tall as the trim in inches times the
                // scale factor; at 8 px per inch, 0.5 in gives 4 px at y 0..4, and the offset
                // below repeats it at the opposite edge.
                RectF rcTrim = new RectF(0, 0, args.StockSizeDrawn.Width, (float) context.DiagramVM.StockVM.CrossCutTrim.Inches * args.Model2ViewScaleFactor);
                canvas.DrawRect(rcTrim, s_trimPaint);
                rcTrim.Offset(0, rc.Height() - rcTrim.Height());
                canvas.DrawRect(rcTrim, s_trimPaint);
            }

            if (context.DiagramVM.StockVM.HasRipCutTrim)
            {
                // The rip-cut trim works the same way, but along the x axis, at the left and right
                // edges.
                RectF rcTrim = new RectF(0, 0, (float)context.DiagramVM.StockVM.RipCutTrim.Inches * args.Model2ViewScaleFactor, args.StockSizeDrawn.Height);
                canvas.DrawRect(rcTrim, s_trimPaint);
                rcTrim.Offset(rc.Width() - rcTrim.Width(), 0);
                canvas.DrawRect(rcTrim, s_trimPaint);
            }
        }

        private void DrawParts(Canvas canvas, DetailDiagramContext context, DiagramTileSourceViewArgs args)
        {
            // One labeler is fetched per draw and shared by all parts.
            PartLabelerBase partLabeler = _annotator.GetPartLabeler(context);
            foreach (var dp in context.DiagramVM.Parts)
            {
                this.DrawPart(canvas, args, context, dp, partLabeler);
            }
        }

        private Paint PaintForPart(DrawnPart dp, DetailDiagramContext context)
        {
            // Only the part equal to the context's SelectedPart gets the highlight paint.
            return (dp.Part == context.SelectedPart) ? s_selectedPartPaint : s_partPaint;
        }

        private void DrawPart(Canvas canvas, DiagramTileSourceViewArgs args, DetailDiagramContext context, DrawnPart part, PartLabelerBase partLabeler)
        {
            // Part positions and sizes are in inches and are scaled to pixels; an offset of (2,10)
            // in at 8 px per inch becomes (16,80).
            var offset = part.OffsetFromRoughStockInchesGrainVertical().Scale(args.Model2ViewScaleFactor);
            var size = part.SizeAsDrawnInchesGrainVertical().Scale(args.Model2ViewScaleFactor);

            var rcPart = new RectF(offset.X, offset.Y, size.Width + offset.X, size.Height + offset.Y);
            canvas.DrawRect(rcPart, this.PaintForPart(part, context));
            
            //inset the rect to account for the stroke width
            rcPart.Inflate(-s_partEdgePaint.StrokeWidth / 2);
            // The rect was shrunk by half the stroke width, so the outline stays inside the fill;
            // a 3 px stroke insets each side by 1.5. The label uses the same inset rect.
            canvas.DrawRect(rcPart, s_partEdgePaint);

            partLabeler.DrawLabel(canvas, part, rcPart, args.Scale);
        }

        private void InitGrainShader()
        {
            // Builds a one-pixel-high tile: a wide stretch in the no-grain colour followed by a
            // narrow stripe in the grain colour. Repeated across the stock, it forms vertical
            // grain lines; at density 2 the tile is 10+4 = 14 px wide.
            int widePatternWidth = (int) DiagramViewComponentFactory.ConvertDpToPx(WidePatternWidth);
            int narrowPatternWidth = (int) DiagramViewComponentFactory.ConvertDpToPx(NarrowPatternWidth);
            int w = widePatternWidth + narrowPatternWidth;
            int h = 1;
            Bitmap bitmap = Bitmap.CreateBitmap(w, h, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            canvas.DrawColor(Skin.StockGrainColor);
            RectF rc = new RectF(0, 0, widePatternWidth, 1);
            canvas.DrawRect(rc, s_stockFillNoGrain);

            var shader = new BitmapShader(bitmap, Shader.TileMode.Repeat, Shader.TileMode.Repeat);
            // The shader supplies the pixels, so the paint's own colour does not show through.
            s_stockFillWithGrain = new Paint {Color = Color.White};
            s_stockFillWithGrain.SetShader(shader);
        }
    }
}
