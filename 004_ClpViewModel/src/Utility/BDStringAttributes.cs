/*
 * Text layout options for drawn strings; alias names such as Top, Center or Portrait share values
 * with base members, so they compare equal.
 */
namespace ClpViewModel.Utility
{
    public enum TextHorizontalAlign
    {
        Left,
        Right,
        Center
    };

    public enum TextVerticalAlign
    {
        Baseline,
        Topline,
        Midline,
        Top = Topline,
        Middle = Midline,
        Center = Midline,
        Bottom = Baseline
    };

    public enum TextRotation
    {
        None,
        CCW,
        Degrees0 = None,
        Degrees90 = CCW,
        D90 = CCW,
        Portrait = CCW
    };

    public class BDStringAttributes
    {
        /// <summary>
        /// Defaults are left, baseline and unrotated, each enum's zero member.
        /// </summary>
        public BDStringAttributes()
        {
            HAlign = TextHorizontalAlign.Left;
            VAlign = TextVerticalAlign.Baseline;
            Rotation = TextRotation.None;
        }

        public TextHorizontalAlign HAlign { get; set; }
        public TextVerticalAlign VAlign { get; set; }
        public TextRotation Rotation { get; set; }
    }
}
