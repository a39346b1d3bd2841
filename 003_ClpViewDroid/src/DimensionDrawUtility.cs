/*
 * Turns dimension values into display text in two ways. For TextView labels, the formatter's
 * styled items become HTML tags that Html.FromHtml parses into a spannable. For canvas drawing,
 * the same compound layout is built as a list of styled items, measured for overall bounds, then
 * drawn item by item with a moving pen, scaled size and shifted baseline per style. Both compound
 * paths read UserPrefs to order length and width.
 */
using Android.Graphics;
using Android.Text;
using ClpCore.Dimensions;
using ClpCore.Formatting;
using ClpModel;
using ClpViewModel.Utility;
using System;
using System.Text;

namespace ClpView.Droid
{
	/// <summary>
	/// Handles the discrete drawing tasks for dimension values
	/// </summary>
	public class DimensionDrawUtility
	{
		/// <summary>
		/// Spaces are replaced by this entity so HTML parsing does not collapse runs of spaces.
		/// </summary>
		private const string NBSP = "&nbsp;"; // Non-breaking space...

		// Notations
		private const string NUMERATOR_FMT = "<small><sup>{0}</sup>";
		/// <summary>
		/// The numerator opens the small tag and the denominator closes it, so a numerator item
		/// must be followed by a denominator item for the markup to balance.
		/// </summary>
		private const string DENOMINATOR_FMT = "<sub>{0}</sub></small>";
		private const string SUPERSCRIPT_UNITS_FMT = "<sup>{0}</sup>";
		private const string SMALL_UNITS_FMT = "<small>{0}</small>";
		
		// Text drawing
		private const float baselineOffsetUpFactor = 0.4f;
		/// <summary>
		/// Offsets are fractions of the unscaled text size: at 20 px a numerator baseline rises 8,
		/// a denominator drops 4 and superscript units rise 6.
		/// </summary>
		private const float baselineOffsetDownFactor = 0.2f;
		private const float baselineOffsetUnitsFactor = 0.3f;
		/// <summary>
		/// Fraction parts and small units are drawn and measured at 70 percent of the size, e.g. 14
		/// px from 20.
		/// </summary>
		private const float fracSizeFactor = 0.7f;

		public DimensionDrawUtility() {}

		#region Notation methods

		private string GetHtmlForPreformattedValue(BDPreformattedText pftext)
		{
			var result = new StringBuilder ();
			foreach (var ni in pftext.Items) {
				result.Append (GetHtmlForNotatedTextItem (ni));
			}
			return result.ToString ();
		}

		private string GetHtmlForNotatedTextItem(NotatedTextItem item)
		{
			switch (item.Style) {
			case BDTextAttributeStyle.Regular:
				return item.Text;
			case BDTextAttributeStyle.Fraction_Numer:
				return String.Format (NUMERATOR_FMT, item.Text);
			case BDTextAttributeStyle.Fraction_Denom:
				return String.Format (DENOMINATOR_FMT, item.Text);
			case BDTextAttributeStyle.Exponent:
				// Exponent items get no markup and read as regular text.
				return item.Text;
			case BDTextAttributeStyle.Superscript:
				return String.Format (SUPERSCRIPT_UNITS_FMT, item.Text);
			case BDTextAttributeStyle.Small:
				return String.Format (SMALL_UNITS_FMT, item.Text);
			default:
				throw new ArgumentOutOfRangeException ("style");
			}
		}

		private string GetHtml(string text)
		{
			// Used for the fixed separators and the nominal suffix, so their spacing survives
			// parsing and no line break falls inside them.
			return text.Replace (" ", NBSP);
		}

		public ISpanned GetSpannableForCompoundDimension(DimensionPreFormatter formatter, DimensionLabelArgs args) {
			StringBuilder sb = new StringBuilder ();

			if (args.HasActualThickness) {
				// Only an actual thickness passes true as the second Preformat argument, which
				// DrawDimAtPoint calls showUnits; a nominal thickness and both face dimensions
				// pass false.
				sb.Append (GetHtmlForPreformattedValue(formatter.Preformat (args.Thickness, true)));
			} else if (args.HasNominalThickness) {
				sb.Append (GetHtmlForPreformattedValue(formatter.Preformat (args.NomThickness.NominalValue, false)));
			}

			// With IsLxW set, length comes first, otherwise width: thk  x  len  x  wid versus thk
			// x  wid  x  len.
			var leadingDim = UserPrefs.Instance.IsLxW ? args.Length : args.Width;
			var trailingDim = UserPrefs.Instance.IsLxW ? args.Width : args.Length;
			var hasLeadingDim = UserPrefs.Instance.IsLxW ? args.HasLength : args.HasWidth;
			var hasTrailingDim = UserPrefs.Instance.IsLxW ? args.HasWidth : args.HasLength;

			if (hasLeadingDim) {
				// A separator precedes the leading dimension only when some thickness exists, and
				// precedes the trailing one only after a leading one, so a lone width yields just
				// its value.
				if (args.HasAnyThickness) {
					sb.Append (GetHtml("  x  "));
				}
				sb.Append (GetHtmlForPreformattedValue(formatter.Preformat (leadingDim, false)));
			}
			if (hasTrailingDim) {
				if (hasLeadingDim) {
					sb.Append (GetHtml("  x  "));
				}
				sb.Append (GetHtmlForPreformattedValue(formatter.Preformat (trailingDim, false)));
			}
			if (args.IsNominal && !args.HideNominalLabel) {
				sb.Append (GetHtml(" nominal"));
			}
			// The extra text is appended as is, without the space conversion, after one ordinary
			// space.
			if (args.Text != string.Empty) {
				sb.AppendFormat (" {0}", args.Text);
			}

			return Html.FromHtml( sb.ToString () );
		}

		#endregion


		#region Text Drawing methods

		public static void DrawTextAtPoint(PointF pt, string text, TextHorizontalAlign halign, TextVerticalAlign valign, Paint paint, Canvas canvas)
		{
			var bounds = new Rect ();
			paint.GetTextBounds (text, 0, text.Length, bounds);
			
			// Right and Center shift the start left by the full or half inked width from
			// GetTextBounds; pt is moved in place, so the caller's point changes too.
			if (halign == TextHorizontalAlign.Right) {
				pt.X -= bounds.Width ();
			} else if (halign == TextHorizontalAlign.Center) {
				pt.X -= bounds.Width () / 2;
			}
			
			// DrawText takes y as the baseline, so Top and Middle lower it by the full or half
			// text height; other values leave pt as the baseline.
			if (valign == TextVerticalAlign.Top) {
				pt.Y += bounds.Height ();
			} else if (valign == TextVerticalAlign.Middle) {
				pt.Y += bounds.Height () / 2;
			}
			
			canvas.DrawText (text, pt.X, pt.Y, paint);
		}

		public static void DrawPreformattedTextAtPoint(PointF pt, BDPreformattedText pftext, BDStringAttributes attr, Paint paint, Canvas canvas) {
			// Bounds are measured before the transform, using the same per-style sizes as the
			// drawing.
			Rect notatedBounds = GetNotatedTextBounds (pftext, paint);
			
			// Save and Restore bracket the translate and rotate so the canvas matrix is unchanged
			// afterwards; alignment is then worked out around the new origin at pt.
			canvas.Save ();
			canvas.Translate (pt.X, pt.Y);
			if (attr.Rotation == TextRotation.D90) {
				// A negative angle turns the text counterclockwise, so it reads bottom to top.
				canvas.Rotate(-90);			
			}

			var rpt = new PointF ();
			if (attr.HAlign == TextHorizontalAlign.Right) {
				rpt.X -= notatedBounds.Width ();
			} else if (attr.HAlign == TextHorizontalAlign.Center) {
				rpt.X -= notatedBounds.Width () / 2;
			}

			if (attr.VAlign == TextVerticalAlign.Top) {
				rpt.Y += notatedBounds.Height ();
			} else if (attr.VAlign == TextVerticalAlign.Middle) {
				rpt.Y += notatedBounds.Height () / 2;
			}

			// Each item advances rpt.X by its measured width, so the next one starts where it
			// ended.
			foreach (var item in pftext.Items) {
				DrawNotatedTextItem (rpt, item, canvas, paint);
			}

			canvas.Restore ();

		}

		public static void DrawDimAtPoint(PointF pt, Dimension dim, BDStringAttributes attr, Paint paint, Canvas canvas, bool showUnits = true, bool scaleToLargestFont = false)
		{
			BDPreformattedText pftext = UserPrefs.Instance.DimFormatter.Preformat (dim, showUnits);
			DrawPreformattedTextAtPoint(pt, pftext, attr, paint, canvas);
		}

		public static void DrawCompoundDimAtPoint(PointF pt, DimensionLabelArgs args, BDStringAttributes attr, Paint paint, Canvas canvas)
		{
			BDPreformattedText pftext = GetPreformattedTextForCompoundDim (args);
			DrawPreformattedTextAtPoint (pt, pftext, attr, paint, canvas);
		}

		private static BDPreformattedText GetPreformattedTextForCompoundDim(DimensionLabelArgs args)
		{
			// Mirrors GetSpannableForCompoundDimension item for item, but collects styled items
			// instead of HTML and always uses the UserPrefs formatter.
			var formatter = UserPrefs.Instance.DimFormatter;
			var pftext = new BDPreformattedText ();
			if (args.HasActualThickness) {
				pftext.Add(formatter.Preformat (args.Thickness, true));
			} else if (args.HasNominalThickness) {
				pftext.Add(formatter.Preformat (args.NomThickness.NominalValue, false));
			}
			
			var leadingDim = UserPrefs.Instance.IsLxW ? args.Length : args.Width;
			var trailingDim = UserPrefs.Instance.IsLxW ? args.Width : args.Length;
			var hasLeadingDim = UserPrefs.Instance.IsLxW ? args.HasLength : args.HasWidth;
			var hasTrailingDim = UserPrefs.Instance.IsLxW ? args.HasWidth : args.HasLength;
			
			if (hasLeadingDim) {
				if (args.HasAnyThickness) {
					pftext.Add(new NotatedTextItem("  x  ", BDTextAttributeStyle.Regular));
				}
				pftext.Add(formatter.Preformat (leadingDim, false));
			}
			if (hasTrailingDim) {
				if (hasLeadingDim) {
					pftext.Add(new NotatedTextItem("  x  ", BDTextAttributeStyle.Regular));
				}
				pftext.Add(formatter.Preformat (trailingDim, false));
			}
			if (args.IsNominal && !args.HideNominalLabel) {
				pftext.Add(new NotatedTextItem(" nominal", BDTextAttributeStyle.Regular));
			}
			if (args.Text != string.Empty) {
				pftext.Add(new NotatedTextItem(String.Format (" {0}", args.Text), BDTextAttributeStyle.Regular));
			}			

			return pftext;
		}

		private static Rect GetNotatedTextBounds(BDPreformattedText pftext, Paint paint)
		{
			var bounds = new Rect ();
			foreach (var item in pftext.Items) {
				var item_bounds = GetItemBounds (item, paint);
				// Top and bottom come from the tallest item; width sums item widths plus 2 per
				// item and 2 more, so items 10 and 6 wide give Right 22.
				if (item_bounds.Height () > bounds.Height ()) {
					bounds.Top = item_bounds.Top;
					bounds.Bottom = item_bounds.Bottom;
				}
				bounds.Right += item_bounds.Width () + 2;
			}
			bounds.Left = 0;
			bounds.Right += 2;

			return bounds;
		}

		private static Rect GetItemBounds(NotatedTextItem item, Paint paint) {
			var origTextSize = paint.TextSize;
			switch (item.Style) {
			case BDTextAttributeStyle.Regular:
				break;
			case BDTextAttributeStyle.Fraction_Numer:
			case BDTextAttributeStyle.Fraction_Denom:
				// Scaled as DrawNotatedTextItem draws these styles, so measured and drawn sizes
				// agree; superscript keeps full size, and the size is restored after measuring.
				paint.TextSize = origTextSize *fracSizeFactor;
				break;
			case BDTextAttributeStyle.Exponent:
				break;
			case BDTextAttributeStyle.Superscript:
				break;
			case BDTextAttributeStyle.Small:
				paint.TextSize = origTextSize * fracSizeFactor;
				break;
			default:
				throw new ArgumentOutOfRangeException ("style");
			}
			var bounds = new Rect ();
			paint.GetTextBounds (item.Text, 0, item.Text.Length, bounds);
			paint.TextSize = origTextSize;
			
			return bounds;
		}

		private static void DrawNotatedTextItem(PointF pt, NotatedTextItem item, Canvas canvas, Paint paint) {
			var origTextSize = paint.TextSize;
			// pt.X advances by each drawn width for the caller's next item, while pt.Y stays on
			// the shared baseline; only the local y_start moves for raised or lowered styles.
			var y_start = pt.Y;

			switch (item.Style) {
			case BDTextAttributeStyle.Regular:
				canvas.DrawText (item.Text, pt.X, pt.Y, paint);
				pt.X += paint.MeasureText (item.Text);
				break;
			case BDTextAttributeStyle.Fraction_Numer:
				y_start -= origTextSize * baselineOffsetUpFactor;
				paint.TextSize = origTextSize * fracSizeFactor;
				canvas.DrawText (item.Text, pt.X, y_start, paint);
				pt.X += paint.MeasureText (item.Text);
				// Each scaled style resets the size before leaving, so the next item draws at full
				// size.
				paint.TextSize = origTextSize;
				break;
			case BDTextAttributeStyle.Fraction_Denom:
				y_start += origTextSize * baselineOffsetDownFactor;
				paint.TextSize = origTextSize * fracSizeFactor;
			    canvas.DrawText (item.Text, pt.X, y_start, paint);
				pt.X += paint.MeasureText (item.Text);
				paint.TextSize = origTextSize;
				break;
			case BDTextAttributeStyle.Exponent:
				canvas.DrawText (item.Text, pt.X, pt.Y, paint);
				pt.X += paint.MeasureText (item.Text);
				break;
			case BDTextAttributeStyle.Superscript:
				y_start -= origTextSize * baselineOffsetUnitsFactor;
				canvas.DrawText (item.Text, pt.X, y_start, paint);
				pt.X += paint.MeasureText (item.Text);
				break;
			case BDTextAttributeStyle.Small:
				paint.TextSize = origTextSize * fracSizeFactor;
				canvas.DrawText (item.Text, pt.X, pt.Y, paint);
				pt.X += paint.MeasureText (item.Text);
				paint.TextSize = origTextSize;
				break;
			default:
				throw new ArgumentOutOfRangeException ("style");
			}
		}

		#endregion
	}

}
