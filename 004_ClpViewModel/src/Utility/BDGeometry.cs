/*
 * Small float value types for sizes and points: subtracting two points gives the offset between
 * them as a size, and sizes scale by a factor and add.
 */
namespace ClpViewModel.Utility
{
    public struct BDSize
    {
        public float Width;
        public float Height;

        public BDSize(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public static BDSize operator *(BDSize size, float factor) { return new BDSize(size.Width * factor, size.Height * factor); }
        /// <summary>
        /// This is an exact float comparison, so sizes reached by different arithmetic may compare
        /// unequal.
        /// </summary>
        public static bool operator ==(BDSize a, BDSize b) { return a.Width == b.Width && a.Height == b.Height; }
        public static bool operator !=(BDSize a, BDSize b) { return !(a == b); }
        public static BDSize operator +(BDSize a, BDSize b) { return new BDSize(a.Width + b.Width, a.Height + b.Height); }
        public override bool Equals(object obj) { return obj is BDSize && this == (BDSize)obj; }
        /// <summary>
        /// XOR makes a size and its swap, such as (2,3) and (3,2), hash the same; equal sizes
        /// always do.
        /// </summary>
        public override int GetHashCode() { return Width.GetHashCode() ^ Height.GetHashCode(); }
    }

    public struct BDPoint
    {
        public float X;
        public float Y;

        public BDPoint(float x, float y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// For example, (5,3) minus (2,1) gives the size (3,2).
        /// </summary>
        public static BDSize operator -(BDPoint a, BDPoint b) { return new BDSize(a.X - b.X, a.Y - b.Y); }
    }
}
