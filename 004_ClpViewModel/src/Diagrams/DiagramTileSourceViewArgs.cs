/*
 * Holds the values a view passes when drawing a diagram tile: view size, grain orientation, stock
 * offset and drawn size, model-to-view scale and origin; Scale defaults to 1.
 */
using System;
using ClpViewModel.Utility;

namespace ClpViewModel.Diagrams
{
    public class DiagramTileSourceViewArgs
    {
        public BDSize ScaledViewSize;
        public GrainOrientaion Orientation;
        public BDPoint StockOffset;
        public BDSize StockSizeDrawn;
        public Single Model2ViewScaleFactor;
        public OriginLocation OriginLocation;
        public Single Scale = 1;

        public Boolean IsGrainHorizontal
        {
            get { return GrainOrientaion.GrainHorizontal == Orientation; }
        }
    }
}
