/*
 * Axis-aligned rectangle on the with-grain and anti-grain axes, stored as its near corner and its
 * far (distal) corner. Both constructors compute the far corner from position plus extents, and
 * the extents are read back by subtracting the corners. The hit and containment tests count edges
 * as inside, while Intersects needs real overlap.
 */
using System;

namespace ClpCore.Dimensions
{
	public struct DimensionalRect
	{

		private Offset2D _position;
		private Offset2D _distalPosition;

		public DimensionalRect(Offset2D position, Dimension withGrainExtent, Dimension antiGrainExtent)
		{
			_position = position;
			_distalPosition = new Offset2D(position.WithGrainOffset + (Offset)withGrainExtent, position.AntiGrainOffset + (Offset)antiGrainExtent);
		}

		public DimensionalRect(Offset withGrainPosition, Offset antiGrainPosition, Offset withGrainExtent, Offset antiGrainExtent)
		{
			_position = new Offset2D(withGrainPosition, antiGrainPosition);
			_distalPosition = new Offset2D(withGrainPosition + withGrainExtent, antiGrainPosition + antiGrainExtent);
		}

		public Offset2D Position
		{
			get
			{
				return _position;
			}
		}

		public Offset2D DistalPosition
		{
			get
			{
				return _distalPosition;
			}
		}

		public Offset WithGrainExtent
		{
			get
			{
				return _distalPosition.WithGrainOffset - _position.WithGrainOffset;
			}
		}

		public Offset AntiGrainExtent
		{
			get
			{
				return _distalPosition.AntiGrainOffset - _position.AntiGrainOffset;
			}
		}

		/// <summary>
		/// Inclusive on all four edges, so a point exactly on the far corner counts as a hit.
		/// </summary>
		public Boolean HitTest(Offset2D pt)
		{
			return pt.WithGrainOffset >= _position.WithGrainOffset && pt.WithGrainOffset <= _distalPosition.WithGrainOffset && pt.AntiGrainOffset >= _position.AntiGrainOffset && pt.AntiGrainOffset <= _distalPosition.AntiGrainOffset;
		}

		public bool Contains(DimensionalRect other)
		{
			return other.Position.WithGrainOffset >= _position.WithGrainOffset && other.DistalPosition.WithGrainOffset <= _distalPosition.WithGrainOffset && other.Position.AntiGrainOffset >= _position.AntiGrainOffset && other.DistalPosition.AntiGrainOffset <= _distalPosition.AntiGrainOffset;
		}

		/// <summary>
		/// On each axis, whichever rectangle starts first must reach past the other's start.
		/// Rectangles that only share an edge do not intersect: one spanning 0 to 10 and another
		/// starting at 10 return false.
		/// </summary>
		public Boolean Intersects(DimensionalRect other)
		{
			if (_position.WithGrainOffset < other.Position.WithGrainOffset) { if (other.Position.WithGrainOffset >= _distalPosition.WithGrainOffset) { return false; } }
			else if (_position.WithGrainOffset >= other.DistalPosition.WithGrainOffset)
			{
				return false;
			}
			if (_position.AntiGrainOffset < other.Position.AntiGrainOffset) { if (other.Position.AntiGrainOffset >= _distalPosition.AntiGrainOffset) { return false; } }
			else if (_position.AntiGrainOffset >= other.DistalPosition.AntiGrainOffset)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Moves each edge outward by offset, so each extent grows by twice the offset. Offset 1
		/// turns a 10 by 4 rect at (0, 0) into a 12 by 6 rect at (-1, -1). A negative offset
		/// shrinks the rect.
		/// </summary>
		public DimensionalRect Inflate(Offset offset)
		{
			return new DimensionalRect(
				withGrainPosition: _position.WithGrainOffset - offset,
				antiGrainPosition: _position.AntiGrainOffset - offset,
				withGrainExtent: WithGrainExtent + offset + offset,
				antiGrainExtent: AntiGrainExtent + offset + offset);
		}

	}
}
