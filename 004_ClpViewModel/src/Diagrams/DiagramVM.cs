/*
 * Presents one diagram stack: its label number, stock, drawn parts, kerfs and statistics for the
 * stack's current cutting style. Reads come straight from the stack. Changes to the cutting style
 * or done state are handed to the context together with the stack, instead of being written here.
 */
using System;
using System.Collections.Generic;
using ClpCore;
using ClpCore.Diagrams;
using ClpModel;
using ClpViewModel.Materials;

namespace ClpViewModel.Diagrams 
{
    public class DiagramVM
    {
        private readonly DiagramStack _stack;
        private readonly IClpContext _context;
        public DiagramVM(DiagramStack stack, String groupPrefix, IClpContext context)
        {
            _stack = stack;
            _context = context;
            StockVM = new StockVM(stack.StockSpec);
            // Example: prefix "A" and sequence number 3 give "A3".
            DiagramNumber = String.Format("{0}{1}", groupPrefix, stack.SequenceNum);
        }

        public StockVM StockVM { get; private set; }
        public String  DiagramNumber { get; private set; }
        public List<DrawnPart>  Parts
        {
            get { return _stack.CurrentGeometry.Parts; }
        }
        public UInt32       Count
        {
            get { return _stack.Count; }
        }

        public List<CuttingStyleVM> GetStyleVMs()
        {
            List<CuttingStyleVM> ret = new List<CuttingStyleVM>();
            // Produces one entry per GeometryStyle value, including unavailable ones, which are
            // flagged rather than omitted; only the stack's current style is marked selected.
            foreach ( GeometryStyle gs in Enum.GetValues(typeof(GeometryStyle))) 
            {
                CuttingStyleVM vm = new CuttingStyleVM(gs,ViewModelSvcs.NameForCuttingStyle(gs), _stack.MetaDiagram.IsGeometryAvailable(gs));
                vm.IsSelected = _stack.CurrentStyle == gs;
                ret.Add(vm);
            }
            return ret;
        }

        public GeometryStyle CurrentCuttingStyle 
        {
            get { return _stack.CurrentStyle; }

            set 
            { 
                _stack.CurrentStyle = value;
                _context.UpdateDiagram(_stack);
            }
        }

        public TristateBool IsDone
        {
            get { return _stack.Done; }
            set 
            {
                // No resets the done count to 0; any other value marks every copy in the stack
                // done, e.g. Count 4 gives 4.
                UInt32 newCount = (UInt32)(value== TristateBool.No?0:_stack.Count);
                _context.UpdateDiagramDoneCount(_stack, newCount);
            }
        }

        public UInt32 DoneCount
        {
            get { return _stack.DoneCount; }
            set
            {
                _context.UpdateDiagramDoneCount(_stack, value);
            }
        }

        public FixedStats FixedStats
        {
            get { return _stack.MetaDiagram.FixedStats; }
        }

        public GeoStats GeoStats
        {
            get { return _stack.CurrentGeoStats; }
        }

        public Single AspectRatio
        {
            // Width across the grain divided by length with the grain, e.g. 24 by 96 inch stock
            // gives 0.25; MatSizeDiagramsGroup compares this with the view's shape to choose an
            // orientation.
            get { return (Single) StockVM.RoughWidthAntiGrain.Inches/(Single) StockVM.RoughLengthWithGrain.Inches; }
        }

        public List<Kerf> GetThroughCutKerfs(CutDirection cutDirection)
        {
            return _stack.GetCurrentThroughCutKerfs(cutDirection);
        }
    }
}
