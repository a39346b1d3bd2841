/*
 * Small geometry helpers: scaling System.Drawing points and sizes by a factor, growing or
 * shrinking an Android RectF in place, and reading its midpoints and extremes whatever order its
 * edges are in.
 */
using System;
using System.Drawing;
using Android.Graphics;
using PointF = System.Drawing.PointF;

namespace ClpView.Droid
{
    public static class DrawingExtensions
    {
        //PointF
        public static PointF Scale(this PointF lhs, float rhs)
        {
            return new PointF(lhs.X*rhs, lhs.Y*rhs);
        }

        //SizeF
        public static SizeF Scale(this SizeF lhs, float rhs)
        {
            return new SizeF(lhs.Width*rhs, lhs.Height*rhs);
        }

        //RectF
        public static void Inflate(this RectF rc, float delta)
        {
            // This changes rc in place; a negative delta shrinks it, so -1.5 turns (0,0,10,10)
            // into (1.5,1.5,8.5,8.5).
            rc.Left -= delta;
            rc.Right += delta;
            rc.Top -= delta;
            rc.Bottom += delta;
        }

        public static float GetMidX(this RectF rc)
        {
            return (rc.Left + rc.Right) / 2;
        }

        public static float GetMidY(this RectF rc)
        {
            return (rc.Top + rc.Bottom) / 2;
        }

        public static float GetMaxY(this RectF rc)
        {
            // Min and Max give the right edge even when Top is greater than Bottom, as in flipped
            // rectangles.
            return Math.Max(rc.Top, rc.Bottom);
        }

        public static float GetMaxX(this RectF rc)
        {
            return Math.Max(rc.Left, rc.Right);
        }

        public static float GetMinY(this RectF rc)
        {
            return Math.Min(rc.Top, rc.Bottom);
        }
        public static float GetMinX(this RectF rc)
        {
            return Math.Min(rc.Left, rc.Right);
        }
    }
}
