using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using ClpViewModel.Parts;
using ClpViewModel.Utility;
using ClpCore.Parts;
using System.Collections.Generic;
using ClpCore.MillwrightModes.PartModes;
using ClpViewModel.MillModes.Strings;

namespace ClpView.Droid
{
	/// <summary>
	/// Layout constants are in dp; the matching Px properties convert on every read, so they follow
	/// the current display density.
	/// </summary>
	public static class PartImageViewUtility
	{
		// Bleed space around the image of the part.
		// Dimensions indicating the Width and Height of the part should be drawn in this área.
		// If the part is so small that its image cannot fit between the dimension indicators,
		// they may overlap it by no more than this value.
		private const float ExternalMargin = 27f;

		// If either the Width or Height of the part is so small that its image would not exceed
		// this threshold, the image will be created by stretching the smaller dimension such that
		// it meets the threshold.
		private const float MinDrawnEdge = 5f;
		public static float ExternalMarginPx { get { return DiagramViewComponentFactory.ConvertDpToPx(ExternalMargin); } }
		public static float MinDrawnEdgePx { get { return DiagramViewComponentFactory.ConvertDpToPx(MinDrawnEdge); } }

		// Margin between the outside of the image, and the inside of the banding which labels the part
		private const float InternalMargin = 3f;
		public static float InternalMarginPx { get { return DiagramViewComponentFactory.ConvertDpToPx(InternalMargin); } }

		// The part number of the part is drawn on top of the part image. 
		// If there's room, it will be as large as the LargeLabelDesiredSize.
		private const float LargeLabelDesiredSize = 31f;
		public static float LargeLabelDesiredSizePx { get { return DiagramViewComponentFactory.ConvertDpToPx(LargeLabelDesiredSize); } }

		// The part number label will be shrunk to as low as the LargeLabelMinSize before being clipped.
		private const float LargeLabelMinSize = 11f;
		public static float LargeLabelMinSizePx { get { return DiagramViewComponentFactory.ConvertDpToPx(LargeLabelMinSize); } }

		// The description label which is printed at the bottom of the view will be this far above the 
		// bottom and stretched to fill the width of the view.
		private const float SmallLabelLeading = 5f;
		public static float SmallLabelLeadingPx { get { return DiagramViewComponentFactory.ConvertDpToPx(SmallLabelLeading); } }

		// Dimension and description labels are drawn with this text-size
		private const float SmallLabelTextSize = 12f;
		public static float SmallLabelTextSizePx { get { return DiagramViewComponentFactory.ConvertDpToPx(SmallLabelTextSize); } }

		// The size of the colored banding indicating the edges of the part
		private const float BandingEdgeWidth = 7f;
		public static float BandingEdgeWidthPx { get { return DiagramViewComponentFactory.ConvertDpToPx(BandingEdgeWidth); } }

		/// <summary>
		/// Palette for edge banding; any non-negative ColorIndex maps onto it cyclically, so index
		/// 9 reuses the first colour.
		/// </summary>
		private static List<Color> s_bandingColors = new List<Color>()
		{
			Color.Rgb(242, 177, 101),
			Color.Rgb(181, 149, 237),
			Color.Rgb(166, 200, 120),
			Color.Rgb(238, 149, 174),
			Color.Rgb(241, 88, 95),
			Color.Rgb(233, 223, 102),
			Color.Rgb(189, 169, 145),
			Color.Rgb(244, 203, 202),
			Color.Rgb(213, 225, 122)
		};

		// Returns a band color corresponding to the input index
		public static Color GetBandingColor(int index) { return s_bandingColors[index % s_bandingColors.Count]; }

		/// <summary>
		/// Fill colour for the body of the part image.
		/// </summary>
		public static Color PartColor = Color.Rgb(232, 243, 254);

		public static Color LargeLabelColor = Color.Rgb(85, 85, 85);
	}

	/// <summary>
	/// Draws a scaled diagram of one milled part: fill, banding, part number, description and
	/// dimensions. Nothing is drawn until VM is set.
	/// </summary>
	public class SinglePartDetailImageView : View
	{
		private PartImageViewArgs _args = new PartImageViewArgs();

		// VM which represents the part featured in this view
		private MilledPartDetailItem _vm;
		/// <summary>
		/// Paints are shared by every instance; DrawPartNumber changes TextSize on the shared part
		/// number paint before each use.
		/// </summary>
		static Paint s_partPaint;
		static Paint s_partNumPaint;
		static Paint s_smallLabelPaint;

		// Constructors

		public SinglePartDetailImageView(Context context) : base(context) { Initialize(); }
		public SinglePartDetailImageView(Context context, IAttributeSet attrs) : base(context, attrs) { Initialize(); }
		public SinglePartDetailImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Initialize(); }

		static SinglePartDetailImageView()
		{
			s_partPaint = new Paint() 
			{ 
				Color = PartImageViewUtility.PartColor
			};
			s_partPaint.SetStyle(Paint.Style.Fill);

			s_partNumPaint = new Paint() 
			{
				Color = PartImageViewUtility.LargeLabelColor
			};
			s_partNumPaint.AntiAlias = true;

			s_smallLabelPaint = new Paint() 
			{
				Color = Color.White
			};
			s_smallLabelPaint.AntiAlias = true;
		}

		private void Initialize()
		{

		}

		/// <summary>
		/// Setting the VM copies its labels and banding into _args and recomputes layout. A null
		/// value would fail in InitLabels.
		/// </summary>
		public MilledPartDetailItem VM
		{
			set
			{
				_vm = value;

				InitLabels();
				UpdateArgs();
			}
		}

		private void InitLabels()
		{
			// Bottom maps to front and Top to back; an edge with no banding is drawn transparent
			// so only banded edges show.
			_args.Length = _vm.FinishedLength;
			_args.Width = _vm.FinishedWidth;
			_args.Description = _vm.Description;
			_args.PartNumberText = _vm.PartNum;

			PartBandingSpecVM bandingSpec = _vm.Banding;
			_args.BandingFront = bandingSpec.Edges[Edge.Bottom] == null 
				? Color.Transparent 
				: PartImageViewUtility.GetBandingColor(bandingSpec.Edges[Edge.Bottom].ColorIndex);
			_args.BandingBack = bandingSpec.Edges[Edge.Top] == null 
				? Color.Transparent 
				: PartImageViewUtility.GetBandingColor(bandingSpec.Edges[Edge.Top].ColorIndex);
			_args.BandingLeft = bandingSpec.Edges[Edge.Left] == null 
				? Color.Transparent 
				: PartImageViewUtility.GetBandingColor(bandingSpec.Edges[Edge.Left].ColorIndex);
			_args.BandingRight = bandingSpec.Edges[Edge.Right] == null
				? Color.Transparent 
				: PartImageViewUtility.GetBandingColor(bandingSpec.Edges[Edge.Right].ColorIndex);
		}

		private void UpdateArgs()
		{
			UpdateImageSize();
			UpdatePartOffset();

			Invalidate();
		}

		/// <summary>
		/// Layout depends on the view size, so sizes and offsets are recomputed whenever it
		/// changes; before VM is set, setting it does that.
		/// </summary>
		protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
			base.OnSizeChanged(w, h, oldw, oldh);
			if (_vm != null)
				UpdateArgs();
		}

		// Determine the desired dimensions for the image of the part, based on available space and part aspect ratio,
		// factoring in any finishes imposed by the user in the settings dialog.
		private void UpdateImageSize()
		{
			float availWidth = GetAvailableImageWidth();
			float availHeight = GetAvailableImageHeight();
			// A zero finished width gives an infinite aspect, and a view smaller than twice the
			// margin gives a negative available size.
			float availAspect = availWidth / availHeight;
			float partAspect = (float)_vm.FinishedLength.Inches / (float)_vm.FinishedWidth.Inches;

			// When the available area is relatively wider than the part, height is the limiting
			// side. For example, with 400x200 available and a 48x24 part (aspect 2), availAspect
			// is 2, so it is not portrait and the image is 400x200.
			bool portrait = availAspect > partAspect;

			if (portrait)
			{
				// image is constrained by height
				_args.PartImageHeight = availHeight;
				_args.PartImageWidth = partAspect * availHeight;
				// Very thin parts are stretched to MinDrawnEdgePx so they stay visible; this
				// breaks the true aspect ratio.
				if (_args.PartImageWidth < PartImageViewUtility.MinDrawnEdgePx)
				{
					_args.PartImageWidth = PartImageViewUtility.MinDrawnEdgePx;
				}
			}
			else
			{
				// image is constrained by width
				_args.PartImageWidth = availWidth;
				_args.PartImageHeight = availWidth / partAspect;
				if (_args.PartImageHeight < PartImageViewUtility.MinDrawnEdgePx)
				{
					_args.PartImageHeight = PartImageViewUtility.MinDrawnEdgePx;
				}
			}
		}

		// Centers the part image within the available space
		private void UpdatePartOffset()
		{
			// The image is centred inside the area left after the external margin on each side.
			// The margins therefore also hold the dimension labels.
			_args.PartOffsetX = PartImageViewUtility.ExternalMarginPx + (GetAvailableImageWidth() - _args.PartImageWidth) / 2f;
			_args.PartOffsetY = PartImageViewUtility.ExternalMarginPx + (GetAvailableImageHeight() - _args.PartImageHeight) / 2f;
		}

		private float GetAvailableImageWidth() { return this.Width - 2f * PartImageViewUtility.ExternalMarginPx; }
		private float GetAvailableImageHeight() { return this.Height - 2f * PartImageViewUtility.ExternalMarginPx; }

		protected override void OnDraw(global::Android.Graphics.Canvas canvas)
		{
			base.OnDraw(canvas);

			if (_vm != null)
			{
				canvas.DrawColor(Skin.DiagramViewBackgroundColor);

				// The translation lets the part drawing use coordinates relative to the image's
				// top-left corner. Restore must come before the description and dimensions, which
				// use view coordinates.
				canvas.Save();
				canvas.Translate(_args.PartOffsetX, _args.PartOffsetY);
				this.DrawPartFill(canvas);
				this.DrawBanding(canvas);
				this.DrawPartNumber(canvas);
				canvas.Restore();

				this.DrawDescription(canvas);
				this.DrawDimensions(canvas);
			}
		}

		// Draw the fill of the part in one uniform color
		private void DrawPartFill(Canvas canvas)
		{
			var rect = new RectF(
				0,
				0,
				_args.PartImageWidth,
				_args.PartImageHeight
				);
			canvas.DrawRect(rect, s_partPaint);
		}

		// Draw colored banding on the represented edges of the part
		private void DrawBanding(Canvas canvas)
		{
			Paint bandPaint = new Paint();
			bandPaint.StrokeWidth = PartImageViewUtility.BandingEdgeWidthPx;
			bandPaint.StrokeJoin = Paint.Join.Miter;
			bandPaint.StrokeCap = Paint.Cap.Square;
			// Lines are inset by half the stroke so each band lies inside the part image. Square
			// caps extend each line by hs, so the bands meet at the corners.
			float hs = bandPaint.StrokeWidth / 2f;

			// Top and bottom are drawn last, so at the corners they cover the side bands.
			bandPaint.Color = _args.BandingRight;
			canvas.DrawLine(_args.PartImageWidth - hs, hs, _args.PartImageWidth - hs, _args.PartImageHeight - hs, bandPaint);

			bandPaint.Color = _args.BandingLeft;
			canvas.DrawLine(hs, hs, hs, _args.PartImageHeight - hs, bandPaint);

			bandPaint.Color = _args.BandingFront;
			canvas.DrawLine(hs, _args.PartImageHeight - hs, _args.PartImageWidth - hs, _args.PartImageHeight - hs, bandPaint);

			bandPaint.Color = _args.BandingBack;
			canvas.DrawLine(hs, hs, _args.PartImageWidth - hs, hs, bandPaint);
		}

		// Draw the part number label, sizing it to fit as well as possible
		private void DrawPartNumber(Canvas canvas)
		{
			float heightRoom = _args.PartImageHeight - 2f * PartImageViewUtility.InternalMarginPx;
			float widthRoom = _args.PartImageWidth - 2f * PartImageViewUtility.InternalMarginPx;
			// Three cases: enough height for full size (shrunk to fit width), only enough for the
			// minimum size (drawn at the available height), or too small (not drawn).
			if (heightRoom >= PartImageViewUtility.LargeLabelDesiredSizePx)
			{
				// room to draw at full size (subject to width constraint)
				bool doNotDraw = false;
				s_partNumPaint.TextSize = PartImageViewUtility.LargeLabelDesiredSizePx;
				Rect bounds = new Rect();
				s_partNumPaint.GetTextBounds(_args.PartNumberText, 0, _args.PartNumberText.Length, bounds);
				if (bounds.Width() > widthRoom)
				{
					// too wide; scale it down
					float adjSize = PartImageViewUtility.LargeLabelDesiredSizePx * widthRoom / bounds.Width();
					if (adjSize < PartImageViewUtility.LargeLabelMinSizePx)
					{
						// still too wide at min size, don't draw it
						doNotDraw = true;
					}
					else
					{
						// safe to draw unclipped at the smaller size
						s_partNumPaint.TextSize = adjSize;
					}
				}

				if (!doNotDraw)
				{
					PointF pt = new PointF(_args.PartImageWidth / 2f, _args.PartImageHeight / 2f);
					DimensionDrawUtility.DrawTextAtPoint(
						pt, 
						_args.PartNumberText, 
						TextHorizontalAlign.Center, 
						TextVerticalAlign.Middle, 
						s_partNumPaint,
						canvas);
				}
			}
			else if (heightRoom >= PartImageViewUtility.LargeLabelMinSizePx)
			{
				// clipped draw, but not so clipped that we won't show it
				s_partNumPaint.TextSize = heightRoom;
				PointF pt = new PointF(_args.PartImageWidth / 2f, _args.PartImageHeight / 2f);
				DimensionDrawUtility.DrawTextAtPoint(
					pt, 
					_args.PartNumberText, 
					TextHorizontalAlign.Center, 
					TextVerticalAlign.Middle, 
					s_partNumPaint,
					canvas);
			}
		}

		// Draw the part description at the bottom of the view
		private void DrawDescription(Canvas canvas)
		{
			s_smallLabelPaint.TextSize = PartImageViewUtility.SmallLabelTextSizePx;
			PointF pt = new PointF(
				this.Width / 2,
				this.Height - _args.PartOffsetY + PartImageViewUtility.SmallLabelLeadingPx);
			DimensionDrawUtility.DrawTextAtPoint(
				pt,
				_args.Description,
				TextHorizontalAlign.Center,
				TextVerticalAlign.Bottom,
				s_smallLabelPaint,
				canvas);
		}

		// Draw the Width and Height of the part in the upper and left margins of the view, respectively
		private void DrawDimensions(Canvas canvas)
		{
			// Length goes centred above the image and Width goes rotated to its left, each inset
			// from the image by SmallLabelLeadingPx.
			PointF position = new PointF(
				(float)(this.Width / 2),
				_args.PartOffsetY - PartImageViewUtility.SmallLabelLeadingPx);

			BDStringAttributes attrs = new BDStringAttributes()
			{
				HAlign = TextHorizontalAlign.Center,
				VAlign = TextVerticalAlign.Top
			};
			DimensionDrawUtility.DrawDimAtPoint(position, _args.Length, attrs, s_smallLabelPaint, canvas);

			attrs.Rotation = TextRotation.Portrait;
			attrs.VAlign = TextVerticalAlign.Top;
			position = new PointF(
				_args.PartOffsetX - PartImageViewUtility.SmallLabelLeadingPx,
				(float)(this.Height / 2));

			DimensionDrawUtility.DrawDimAtPoint(position, _args.Width, attrs, s_smallLabelPaint, canvas);
		}

	} // end clas SinglePartDetailImageView
} // end namespace ClpView.Droid
