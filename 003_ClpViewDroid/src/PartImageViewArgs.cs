using Android.Graphics;
using ClpCore.Dimensions;

namespace ClpView.Droid
{
    /// <summary>
    /// Used to pass part image data between ViewModel and View.
    /// </summary>
    public struct PartImageViewArgs
    {
        /// <summary>
        /// Size and offset of the part's image, in drawing units.
        /// </summary>
        public float PartImageWidth;
        public float PartImageHeight;
        public float PartOffsetX;
        public float PartOffsetY;

        public Dimension Length;
        public Dimension Width;
        public string Description;

        public string PartNumberText;
        /// <summary>
        /// One color for each edge's banding.
        /// </summary>
        public Color BandingFront;
        public Color BandingBack;
        public Color BandingRight;
        public Color BandingLeft;
    }
}
