// A stand-in of Android (Android.Graphics): colours and geometry; Canvas and Paint draw nothing.
using System;
using System.Globalization;

namespace Android.Graphics
{
	public struct Color
	{
		public Color (int r, int g, int b) : this (r, g, b, 255) { }
		public Color (int r, int g, int b, int a) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }

		public byte R, G, B, A;

		public static Color Black { get { return new Color (0, 0, 0); } }
		public static Color White { get { return new Color (255, 255, 255); } }

		/// <summary>"#RRGGBB" or "#AARRGGBB".</summary>
		public static Color ParseColor (string colorString)
		{
			uint v = uint.Parse (colorString.TrimStart ('#'), NumberStyles.HexNumber);
			if (colorString.Length == 7)
				v |= 0xff000000;
			return new Color ((int)(v >> 16) & 0xff, (int)(v >> 8) & 0xff, (int)v & 0xff, (int)(v >> 24));
		}

		public override string ToString () { return string.Format ("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B); }
	}

	public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

	public class Typeface : Java.Lang.Object
	{
	}

	public class PointF : Java.Lang.Object
	{
		public PointF () { }
		public PointF (float x, float y) { X = x; Y = y; }
		public float X;
		public float Y;
	}

	public class Rect : Java.Lang.Object
	{
		public int Left, Top, Right, Bottom;
		public int Width () { return Right - Left; }
		public int Height () { return Bottom - Top; }
	}

	public class RectF : Java.Lang.Object
	{
		public RectF () { }
		public RectF (float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public float Left, Top, Right, Bottom;
		public float Width () { return Right - Left; }
		public float Height () { return Bottom - Top; }
	}

	public class Paint : Java.Lang.Object
	{
		public Color Color { get; set; }
		public float StrokeWidth { get; set; }
		public float TextSize { get; set; } = 12f;
	}

	public class Canvas : Java.Lang.Object
	{
	}
}
