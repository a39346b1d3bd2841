// A stand-in of Android (Android.Graphics): colours and geometry; Canvas and Paint draw nothing.
using System;
using System.Globalization;

namespace Android.Graphics
{
	public struct Color
	{
		public static Color Rgb (int r, int g, int b) { return new Color (r, g, b); }
		public static Color Transparent { get { return new Color (0, 0, 0, 0); } }
		public Color (int r, int g, int b) : this (r, g, b, 255) { }
		public Color (int r, int g, int b, int a) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }

		public byte R, G, B, A;

		public static Color Black { get { return new Color (0, 0, 0); } }
		public static Color White { get { return new Color (255, 255, 255); } }

		/// <summary>"#RRGGBB" or "#AARRGGBB".</summary>
		public static Color ParseColor (string colorString)
		{
			// Android also accepts colour names such as "red", but here a name fails in uint.Parse
			// with a FormatException. For "#336699", the seven characters get alpha 0xff, giving A
			// 255, R 0x33, G 0x66 and B 0x99.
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
		public void Offset (float dx, float dy) { Left += dx; Right += dx; Top += dy; Bottom += dy; }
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
		public bool AntiAlias { get; set; }
		public Join StrokeJoin { get; set; }
		public Cap StrokeCap { get; set; }
		public Style PaintStyle { get; private set; }
		public Shader Shader { get; private set; }

		public enum Style { Fill, Stroke, FillAndStroke }
		public enum Join { Miter, Round, Bevel }
		public enum Cap { Butt, Round, Square }

		public void SetStyle (Style style) { PaintStyle = style; }
		public Shader SetShader (Shader shader) { Shader = shader; return shader; }

		/// <summary>Nothing is rendered, so a glyph is taken as 0.55 of the text size wide.</summary>
		public float MeasureText (string text) { return text.Length * TextSize * 0.55f; }

		/// <summary>Bounds of text[start..end) drawn at the origin, its capitals 0.7 of the text size high.</summary>
		public void GetTextBounds (string text, int start, int end, Rect bounds)
		{
			bounds.Left = 0;
			bounds.Right = (int)Math.Ceiling (MeasureText (text.Substring (start, end - start)));
			bounds.Top = -(int)Math.Ceiling (TextSize * 0.7f);
			bounds.Bottom = 0;
		}
	}

	public class Bitmap : Java.Lang.Object
	{
		public enum Config { Argb8888 }
		public int Width { get; private set; }
		public int Height { get; private set; }
		/// <summary>
		/// Only the size is kept: unlike an Android bitmap, this one holds no pixels.
		/// </summary>
		public static Bitmap CreateBitmap (int width, int height, Config config) { return new Bitmap { Width = width, Height = height }; }
	}

	public class Shader : Java.Lang.Object
	{
		public enum TileMode { Clamp, Repeat, Mirror }
	}

	public class BitmapShader : Shader
	{
		public BitmapShader (Bitmap bitmap, TileMode tileX, TileMode tileY) { }
	}

	/// <summary>Draws nothing; keeps the save depth so that unbalanced Save/Restore shows.</summary>
	public class Canvas : Java.Lang.Object
	{
		public Canvas () { }
		public Canvas (Bitmap bitmap) { }

		public int SaveCount { get; private set; } = 1;
		public int Save () { return SaveCount++; }
		public void Restore ()
		{
			if (SaveCount == 1)
				throw new InvalidOperationException ("Underflow in restore");
			SaveCount--;
		}
		public void Translate (float deltaX, float deltaY) { }
		public void Scale (float sx, float sy) { }
		public void Scale (float sx, float sy, float px, float py) { }
		public void Rotate (float degrees) { }
		public void DrawColor (Color color) { }
		public void DrawLine (float startX, float startY, float stopX, float stopY, Paint paint) { }
		public void DrawRect (RectF rect, Paint paint) { }
		public virtual void DrawText (string text, float x, float y, Paint paint) { }
	}
}
