/*
 * Wraps one diagram stack as a summary-table thumbnail. It owns a DiagramVM numbered with its
 * group's unformatted prefix and exposes that diagram's done state. It takes its scale factor from
 * its group, so sibling thumbnails share one scale.
 */
using System;
using System.Collections.Generic;
using ClpCore;
using ClpCore.Materials;
using ClpModel;
using ClpViewModel.Utility;

namespace ClpViewModel.Diagrams 
{

    public class ThumbnailVM
    {
        private readonly MatSizeDiagramsGroup _group;
        public ThumbnailVM(DiagramStack stack, MatSizeDiagramsGroup group, IClpContext context)
        {
            Stack = stack;
            _group = group;
            DiagramVM = new DiagramVM(stack, group.UnformattedPrefix, context);
        }

        public DiagramStack Stack { get; private set; }
        public DiagramVM DiagramVM { get; private set; }
        public String    DiagramNumber { get { return DiagramVM.DiagramNumber; } }
        public Single    ScaleFactor { get; set; }

        public MaterialClass MatClass  { get { return _group.MatClass; } }

        public TristateBool IsDone { get { return DiagramVM.IsDone; } }

        public void ToggleChecked()
        {
            // Only Yes becomes No; every other state, partial ones included, becomes Yes, which
            // marks the whole stack done.
            DiagramVM.IsDone = DiagramVM.IsDone == TristateBool.Yes ? TristateBool.No : TristateBool.Yes;
        }

        public void OnViewSizeChanged(BDSize viewSize)
        {
            // The group caches its result per view size, so calls for each sibling at the same
            // size reuse one computation.
            ScaleFactor = _group.GetScaleFactor(viewSize);
        }
    }
}
