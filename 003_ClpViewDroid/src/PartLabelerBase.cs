/*
 * Chooses how part labels are drawn. CreateLabelerForContext returns a PlainPartLabeler when the
 * diagram's aspect ratio is below 0.25 and a FancyPartLabeler otherwise. Subclasses implement
 * DrawLabel, and NullPartLabeler's DrawLabel draws nothing.
 */
using Android.Graphics;
using ClpModel;
using ClpViewModel.Diagrams;

namespace ClpView.Droid
{
    /// <summary>
    ///     Draws labels in a PartParamView
    /// </summary>
    public abstract class PartLabelerBase
    {
        private const float PlainLabelAspectRatioCutoff = 0.25f;

        public static PartLabelerBase CreateLabelerForContext(DetailDiagramContext context)
        {
            var vm = context.DiagramVM;
            // The comparison is strict: an aspect ratio of 0.2 gets the plain labeler, and exactly
            // 0.25 gets the fancy one. Every call creates a new labeler.
            return vm.AspectRatio < PlainLabelAspectRatioCutoff
                ? CreatePlainLabeler()
                : CreateFancyLabeler();
        }

        private static PartLabelerBase CreatePlainLabeler()
        {
            return new PlainPartLabeler();
        }

        private static PartLabelerBase CreateFancyLabeler()
        {
            return new FancyPartLabeler();
        }

        public abstract void DrawLabel(Canvas canvas, DrawnPart part, RectF rcPart, float scale);
    }

    public class NullPartLabeler : PartLabelerBase
    {
        public override void DrawLabel(Canvas canvas, DrawnPart part, RectF rcPart, float scale)
        {
        }
    }
}
