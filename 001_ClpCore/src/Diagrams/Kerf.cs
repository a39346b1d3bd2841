/*
 * Records a saw kerf as a rectangle on the with-grain and anti-grain axes, then reads its
 * cut-relative values back out of that rectangle. For any cut direction other than AgainstGrain,
 * begin and end run along the with-grain axis, and offset and width run along the anti-grain axis.
 * AgainstGrain swaps the two axes. Each getter undoes the same mapping, so values passed in come
 * back unchanged.
 */
using ClpCore.Dimensions;

namespace ClpCore.Diagrams
{
	public class Kerf
	{
		private readonly DimensionalRect _rect;

		/// <summary>
		/// For example, offset 5, begin 0, end 48 and width 0.125 with a non-AgainstGrain direction
		/// give a rect at (0, 5) that is 48 by 0.125. End is then 48 and FarEdge is 5.125.
		/// </summary>
		public Kerf(Offset offset, Offset begin, Offset end, Dimension width, KerfStyle style, CutDirection cutDirection)
		{
			_rect = new DimensionalRect(
				withGrainPosition: cutDirection != CutDirection.AgainstGrain ? begin : offset,
				antiGrainPosition: cutDirection != CutDirection.AgainstGrain ? offset : begin,
				withGrainExtent: cutDirection != CutDirection.AgainstGrain ? end - begin : (Offset)width,
				antiGrainExtent: cutDirection != CutDirection.AgainstGrain ? (Offset)width : end - begin);

			Style = style;
			CutDirection = cutDirection;
		}

		public Offset OffsetFromOrigin
		{
			get
			{
				return CutDirection != CutDirection.AgainstGrain ? _rect.Position.AntiGrainOffset : _rect.Position.WithGrainOffset;
			}
		}

		public Offset Begin
		{
			get
			{
				return CutDirection != CutDirection.AgainstGrain ? _rect.Position.WithGrainOffset : _rect.Position.AntiGrainOffset;
			}
		}

		public Offset End
		{
			get
			{
				return CutDirection != CutDirection.AgainstGrain ? _rect.Position.WithGrainOffset + _rect.WithGrainExtent : _rect.Position.AntiGrainOffset + _rect.AntiGrainExtent;
			}
		}

		public Offset Width
		{
			get
			{
				return CutDirection != CutDirection.AgainstGrain ? _rect.AntiGrainExtent : _rect.WithGrainExtent;
			}
		}

		public KerfStyle Style
		{
			get; private set;
		}

		public CutDirection CutDirection
		{
			get; private set;
		}

		public Offset Extent
		{
			get
			{
				return CutDirection != CutDirection.AgainstGrain ? _rect.WithGrainExtent : _rect.AntiGrainExtent;
			}
		}
		public Offset FarEdge
		{
			get
			{
				return OffsetFromOrigin + Width;
			}
		}

		public DimensionalRect Rect
		{
			get
			{
				return _rect;
			}
		}

	}
}
