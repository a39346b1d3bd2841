/*
 * Declares what a diagram annotator supplies: drawing on a canvas for a detail diagram context and
 * tile arguments, and a part labeler for that context.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ClpCore.Dimensions;
using ClpCore.DataModel.Diagrams;
using ClpViewModel.Diagrams;
using Android.Text;
using Android.Graphics;

namespace ClpView.Droid
{
    public interface IDiagramAnnotator
    {
        void Draw(Canvas canvas,
            DetailDiagramContext context,
            DiagramTileSourceViewArgs args);

        PartLabelerBase GetPartLabeler(DetailDiagramContext context);
    }
}
