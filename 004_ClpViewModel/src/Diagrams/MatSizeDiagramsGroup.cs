/*
 * Groups the thumbnails of one model diagram group and records its material class and prefixes. It
 * also tracks whether the group's thumbnail rows are expanded in the summary table. It computes
 * one scale factor shared by all its thumbnails, so siblings draw at the same scale. That factor
 * is cached until a different view size is passed.
 */
using System;
using System.Collections.Generic;
using Clp;
using ClpCore.Formatting;
using ClpCore.Materials;
using ClpModel;
using ClpViewModel.Materials;
using ClpViewModel.Utility;

namespace ClpViewModel.Diagrams
{
    public class  MatSizeDiagramsGroup
    {
        private const Single _externalMargin = 2;

        private BDSize _viewSize;
        private Single _currentScaleFactor;

        public MatSizeDiagramsGroup(DiagramGroup modelGroup, IClpContext context)
        {
            // The model material is cast to the concrete Clp.Materials.Material type, so any other
            // implementation throws InvalidCastException.
            MatClass = ((Clp.Materials.Material)modelGroup.Material).MatClass;
            GroupNameArgs = modelGroup.LabelArgs;
            // Prefix "A" gives "A." for display, while UnformattedPrefix keeps "A" for diagram
            // numbers like "A3".
            Prefix = String.Format("{0}.", modelGroup.Prefix);
            UnformattedPrefix = modelGroup.Prefix;

            Thumbnails = new List<ThumbnailVM>();
            foreach ( DiagramStack diagram in modelGroup.Diagrams )
            {
                Thumbnails.Add(new ThumbnailVM(diagram, this, context));
            }

            IsExpanded = true;
        }

        public MaterialClass           MatClass       { get; private set; }
        public DimensionLabelArgs              GroupNameArgs            { get; private set; }
            public String                  Prefix         { get; private set; }
            public List<ThumbnailVM>       Thumbnails     { get; private set; }
            public Boolean                 IsExpanded     { get; set; }
            public String                  UnformattedPrefix { get; private set; }

        public Int32 RowsCurrentlyDisplayed
        {
            get
            {
                int displayed = 1; //header is always displayed
                if ( IsExpanded )
                {
                    displayed += Thumbnails.Count;
                }
                return displayed;
            }
        }

        internal Single GetScaleFactor(BDSize viewSize)
        {
            if ( _viewSize == viewSize) return _currentScaleFactor;

            _viewSize = viewSize;
            // The margin is taken from both sides of each axis, so a 104 by 54 view leaves 100 by
            // 50.
            Single availWidth =  viewSize.Width - _externalMargin * 2;
            Single availHeight = viewSize.Height - _externalMargin * 2;
            Single viewAspect = availHeight / availWidth;

            // Each thumbnail fits its length to the width or its width to the height, depending on
            // the view's shape, and the group keeps the smallest scale. Example: view aspect 0.5
            // against stock aspect 0.25 draws horizontally, so 96 inch stock gives 100/96, about
            // 1.04. With no thumbnails the result stays Single.MaxValue.
            Single scale = Single.MaxValue;
            foreach ( ThumbnailVM vm in Thumbnails ) 
            {
                DiagramVM dVm = vm.DiagramVM;
                Single aspect = dVm.AspectRatio;
                Boolean drawHorizontal = viewAspect > aspect;
                StockVM stockVm = dVm.StockVM;
                Single thumbnailScale = drawHorizontal ? (availWidth / (Single)stockVm.RoughLengthWithGrain.Inches) : (availHeight / (Single)stockVm.RoughWidthAntiGrain.Inches);
                if ( thumbnailScale < scale ) scale = thumbnailScale;
            }

            _currentScaleFactor = scale;
            return _currentScaleFactor;
        }
    }
}
