using Android.Content;
using Android.Graphics;
using Android.Widget;
using ClpCore.Diagrams;
using ClpCore.Dimensions;
using ClpModel;
using ClpViewModel.Diagrams;
using ClpViewModel.Utility;

namespace ClpView.Droid
{
    /// <summary>
    ///     Short Circuit for Annotator.  Used when Context dictates that nothing be drawn.
    /// </summary>
    public class NullAnnotator : IDiagramAnnotator
    {
        /// <summary>
        /// Drawing nothing lets callers skip null checks when the context calls for no annotations.
        /// </summary>
        public NullAnnotator()
        {
        }

        public void Draw(Canvas canvas, DetailDiagramContext context, DiagramTileSourceViewArgs args)
        {
        }

        public PartLabelerBase GetPartLabeler(DetailDiagramContext context)
        {
            return new NullPartLabeler();
        }
    }
}
