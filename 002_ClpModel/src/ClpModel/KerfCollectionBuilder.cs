/*
 * Builds the rip and crosscut kerf lines for one diagram stack's part layout. The constructor
 * takes the kerf width from the stock material. It also makes four copies of the part list, sorted
 * by left, right, top and bottom edge, which later serve as stops when a kerf is lengthened.
 * CreateCollection first adds four trim kerfs near the stock edges, then a kerf along each edge of
 * each part, and finally sorts both lists by offset. Each part kerf is extended both ways until it
 * meets a part or the rough board edge, and any kerf lying wholly inside an existing kerf on the
 * same line is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClpCore.Diagrams;
using ClpCore.Dimensions;
using ClpCore.Parts;

namespace ClpModel
{
    internal class KerfCollectionBuilder
    {
        private readonly DiagramStack _stack;

        private Dimension _kerfWidth;
        /// <summary>
        /// Each list holds the same parts in ascending order of one edge, and the linear bound
        /// searches below depend on that order.
        /// </summary>
        private List<DrawnPart> _partsSortedByLeftEdge;
        private List<DrawnPart> _partsSortedByRightEdge;
        private List<DrawnPart> _partsSortedByTopEdge;
        private List<DrawnPart> _partsSortedByBottomEdge;

        /// <summary>
        /// These lists are filled by the Add methods and never cleared, so a second
        /// CreateCollection call on the same builder appends every kerf again.
        /// </summary>
        private readonly List<Kerf> _ripKerfs = new List<Kerf>();
        private readonly List<Kerf> _crossKerfs = new List<Kerf>();

        internal KerfCollectionBuilder(DiagramStack stack)
        {
            _stack = stack;
            _kerfWidth = _stack.StockSpec.Material.Kerf;
            CreateSortedPartsLists();
        }

        private void CreateSortedPartsLists()
        {
            _partsSortedByLeftEdge = new List<DrawnPart>(_stack.CurrentGeometry.Parts);
            _partsSortedByRightEdge = new List<DrawnPart>(_stack.CurrentGeometry.Parts);
            _partsSortedByTopEdge = new List<DrawnPart>(_stack.CurrentGeometry.Parts);
            _partsSortedByBottomEdge = new List<DrawnPart>(_stack.CurrentGeometry.Parts);
            _partsSortedByLeftEdge.Sort((l, r) => l.WithGrainOffset.CompareTo(r.WithGrainOffset));
            _partsSortedByRightEdge.Sort((l, r) => l.WithGrainDistalOffset.CompareTo(r.WithGrainDistalOffset));
            _partsSortedByTopEdge.Sort((l, r) => l.AntiGrainOffset.CompareTo(r.AntiGrainOffset));
            _partsSortedByBottomEdge.Sort((l, r) => l.AntiGrainDistalOffset.CompareTo(r.AntiGrainDistalOffset));
        }

        internal KerfCollection CreateCollection()
        {
            // Edge cuts must go in first so that a part edge lying on a trim line is found inside
            // its trim kerf and is not added a second time.
            AddEdgeCuts();
            AddPartCuts();
            SortKerfs();
            return new KerfCollection(_ripKerfs, _crossKerfs);
        }

        internal KerfCollection CreateCollectionExcludingPart(DrawnPart dp)
        {
            // Taking the part out of the sorted lists means no extended kerf stops at its edges,
            // and the lists stay reduced for the rest of this builder's life.
            _partsSortedByLeftEdge.Remove(dp);
            _partsSortedByRightEdge.Remove(dp);
            _partsSortedByTopEdge.Remove(dp);
            _partsSortedByBottomEdge.Remove(dp);

            return CreateCollection();
        }

        private void SortKerfs()
        {
            // List.Sort is unstable, so kerfs with equal offsets come out in no guaranteed order.
            _ripKerfs.Sort((l, r) => l.OffsetFromOrigin.CompareTo(r.OffsetFromOrigin));
            _crossKerfs.Sort((l, r) => l.OffsetFromOrigin.CompareTo(r.OffsetFromOrigin));
        }

        private void AddEdgeCuts()
        {
            StockSpec ss = _stack.StockSpec;
            var sc = ss.SizeCost;
            // Cross maps to RoughWidth and Rip to RoughLength, so crosscut trim kerfs span the
            // width and rip trim kerfs span the length.
            Dimension roughCrossCutLength = ss.RoughSizeInDirection(CutDirection.Cross);
            Dimension roughRipLength = ss.RoughSizeInDirection(CutDirection.Rip);

            // Each near trim kerf ends exactly at the trim line and each far one starts at the far
            // trim line, so the kerf width comes out of the trim waste. With RoughLength 96,
            // CrosscutTrim 1 and a 0.125 kerf, the crosscut kerfs occupy 0.875 to 1 and 95 to
            // 95.125, leaving 1 to 95 usable.
            var toplessKerf = new Kerf(sc.CrosscutTrim - _kerfWidth, Dimension.Zero,
                roughCrossCutLength, _kerfWidth, KerfStyle.ExposedEdge, CutDirection.Cross);
            _crossKerfs.Add(toplessKerf);

            var bottomlessKerf = new Kerf(roughRipLength - sc.CrosscutTrim, Dimension.Zero,
                roughCrossCutLength, _kerfWidth, KerfStyle.ExposedEdge, CutDirection.Cross);
            _crossKerfs.Add(bottomlessKerf);

            var leftlessKerf = new Kerf(sc.RipTrim - _kerfWidth, Dimension.Zero,
                roughRipLength, _kerfWidth, KerfStyle.ExposedEdge, CutDirection.Rip);
            _ripKerfs.Add(leftlessKerf);

            var rightlessKerf = new Kerf(roughCrossCutLength - sc.RipTrim, Dimension.Zero,
                roughRipLength, _kerfWidth, KerfStyle.ExposedEdge, CutDirection.Rip);
            _ripKerfs.Add(rightlessKerf);
        }

        private void AddPartCuts()
        {
            foreach (var dp in _stack.CurrentGeometry.Parts)
            {
                // Every Edge value is visited, and a value that KerfFromPartEdge does not handle
                // throws ArgumentOutOfRangeException.
                foreach (Edge edge in Enum.GetValues(typeof(Edge)))
                {
                    AddKerfForPartEdge(dp, edge);
                }
            }
        }

        private List<Kerf> Kerfs(CutDirection cutDirection)
        {
            // Any direction other than Rip selects the crosscut list.
            return cutDirection == CutDirection.Rip ? _ripKerfs : _crossKerfs;
        }

        private void AddKerfForPartEdge(DrawnPart dp, Edge edge)
        {
            Kerf edgekerf = KerfFromPartEdge(dp, edge);
            // The test uses the unextended edge segment, so a part whose edge lies on a line
            // already cut by an earlier extended kerf adds nothing. For two parts side by side
            // with tops at 10, the first part's top kerf extends across the second, whose own top
            // kerf is then skipped.
            if (IsCompleteEdgeInAnyExistingKerf(edgekerf))
            {
                return;
            }
            Kerf extendedKerf = ExtendKerf(edgekerf, edge);
            Kerfs(edgekerf.CutDirection).Add(extendedKerf);
        }

        private bool IsCompleteEdgeInAnyExistingKerf(Kerf edgeKerf)
        {
            // Coverage needs an identical offset, so a kerf that only overlaps the segment, or
            // lies at a slightly different offset, does not stop the segment being added.
            return Kerfs(edgeKerf.CutDirection)
                .Any(k => k.OffsetFromOrigin == edgeKerf.OffsetFromOrigin
                          && k.Begin <= edgeKerf.Begin
                          && k.End >= edgeKerf.End);
        }

        private Kerf ExtendKerf(Kerf kerfSegment, Edge edge)
        {
            return kerfSegment.CutDirection == CutDirection.Rip
                ? ExtendKerfWithGrain(kerfSegment)
                : ExtendKerfAgainstGrain(kerfSegment);
        }

        private Kerf ExtendKerfWithGrain(Kerf kerfSegment)
        {
            Offset segmentOffset = kerfSegment.OffsetFromOrigin;
            // The right end is the left edge of the nearest part at or beyond the segment's end
            // whose across-grain span overlaps the kerf band, or RoughLength if there is none. The
            // left end mirrors this using right edges and defaults to zero.
            Offset extendedRight =
                FindFirstLeftEdgeIntersection(FindLowerBoundLeftIndex(kerfSegment.End), segmentOffset);
            Offset extendedLeft =
                FindFirstRightEdgeIntersection(FindUpperBoundRightIndex(kerfSegment.Begin), segmentOffset);

            return new Kerf(segmentOffset, extendedLeft, extendedRight, _kerfWidth,
                KerfStyle.ContinuousCut, CutDirection.Rip);
        }

        private Kerf ExtendKerfAgainstGrain(Kerf kerfSegment)
        {
            Offset segmentOffset = kerfSegment.OffsetFromOrigin;
            // Crosscut kerfs are lengthened the same way along the width axis: downward to the
            // nearest blocking top edge or RoughWidth, and upward to the nearest blocking bottom
            // edge or zero.
            Offset extendedBottom =
                FindFirstTopEdgeIntersection(FindLowerBoundTopIndex(kerfSegment.End), segmentOffset);
            Offset extendedTop =
                FindFirstBottomEdgeIntersection(FindUpperBoundBottomIndex(kerfSegment.Begin), segmentOffset);

            return new Kerf(segmentOffset, extendedTop, extendedBottom, _kerfWidth,
                KerfStyle.ContinuousCut, CutDirection.Cross);
        }

        /// <summary>
        /// Overlap uses strict comparisons on the band from segmentOffset to segmentOffset plus
        /// kerf width, so a part that merely touches the band does not stop it. A 0.125 kerf at
        /// 9.875 ends at 10 and passes a part whose top edge is 10.
        /// </summary>
        private bool LengthwiseSegmentExtendedIntersectsPart(Offset segmentOffset, DrawnPart dp)
        {
            Offset offsetEnd = segmentOffset + _kerfWidth;
            return offsetEnd > dp.AntiGrainOffset && segmentOffset < dp.AntiGrainDistalOffset;
        }

        /// <summary>
        /// This is the same test on the other axis, for crosscut kerfs against the parts'
        /// with-grain spans.
        /// </summary>
        private bool WidthwiseSegmentExtendedIntersectsPart(Offset segmentOffset, DrawnPart dp)
        {
            Offset offsetEnd = segmentOffset + _kerfWidth;
            return offsetEnd > dp.WithGrainOffset && segmentOffset < dp.WithGrainDistalOffset;
        }

        private Offset FindFirstLeftEdgeIntersection(int startingIndex, Offset segmentOffset)
        {
            // Defaults to the rough length, the uncut board end, when no part blocks.
            Offset extend = (Offset) _stack.StockSpec.SizeCost.RoughLength;
            // Parts are scanned in ascending left-edge order, so the first overlap found is the
            // nearest blocker, and parts that miss the band are skipped rather than treated as a
            // stop.
            for (int i = startingIndex; i < _partsSortedByLeftEdge.Count; i++)
            {
                var dp = _partsSortedByLeftEdge[i];
                if (!LengthwiseSegmentExtendedIntersectsPart(segmentOffset, dp))
                {
                    continue;
                }
                extend = dp.WithGrainOffset;
                break;
            }
            return extend;
        }

        private Offset FindFirstTopEdgeIntersection(int startingIndex, Offset segmentOffset)
        {
            Offset extend = (Offset) _stack.StockSpec.SizeCost.RoughWidth;
            for (int i = startingIndex; i < _partsSortedByTopEdge.Count; i++)
            {
                var dp = _partsSortedByTopEdge[i];
                if (!WidthwiseSegmentExtendedIntersectsPart(segmentOffset, dp))
                {
                    continue;
                }

                extend = dp.AntiGrainOffset;
                break;
            }
            return extend;
        }

        private Offset FindFirstRightEdgeIntersection(int startingIndex, Offset segmentOffset)
        {
            // Scans downward from startingIndex, so a starting index of -1, meaning no part lies
            // wholly to the left, leaves the kerf running to zero.
            Offset extend = Dimension.Zero;
            for (int i = startingIndex; i > -1; i--)
            {
                var dp = _partsSortedByRightEdge[i];
                if (!LengthwiseSegmentExtendedIntersectsPart(segmentOffset, dp))
                {
                    continue;
                }
                extend = dp.WithGrainDistalOffset;
                break;
            }
            return extend;
        }

        private Offset FindFirstBottomEdgeIntersection(int startingIndex, Offset segmentOffset)
        {
            // Defaults to zero, the top board edge, when no bottom edge above the segment blocks
            // it.
            Offset extend = Dimension.Zero;
            for (int i = startingIndex; i > -1; i--)
            {
                var dp = _partsSortedByBottomEdge[i];
                if (!WidthwiseSegmentExtendedIntersectsPart(segmentOffset, dp))
                {
                    continue;
                }
                extend = dp.AntiGrainDistalOffset;
                break;
            }
            return extend;
        }

        /// <summary>
        /// Linear scan for the first part whose left edge is at or beyond segmentRight. It returns
        /// Count when there is none, so the following search loop does not run.
        /// </summary>
        private int FindLowerBoundLeftIndex(Offset segmentRight)
        {
            int i = 0;
            for (; i < _partsSortedByLeftEdge.Count; i++)
            {
                var dp = _partsSortedByLeftEdge[i];
                if (dp.WithGrainOffset >= segmentRight)
                {
                    break;
                }
            }
            return (i);
        }

        /// <summary>
        /// This is the same lower bound taken over top edges for crosscut segments.
        /// </summary>
        private int FindLowerBoundTopIndex(Offset segmentBottom)
        {
            int i = 0;
            for (; i < _partsSortedByTopEdge.Count; i++)
            {
                var dp = _partsSortedByTopEdge[i];
                if (dp.AntiGrainOffset >= segmentBottom)
                {
                    break;
                }
            }
            return (i);
        }

        /// <summary>
        /// Returns the last index whose right edge is at or before segmentLeft, or -1 when no part
        /// qualifies.
        /// </summary>
        private int FindUpperBoundRightIndex(Offset segmentLeft)
        {
            int i = _partsSortedByRightEdge.Count - 1;
            for (; i > -1; i--)
            {
                var dp = _partsSortedByRightEdge[i];
                if (dp.WithGrainDistalOffset <= segmentLeft)
                {
                    break;
                }
            }
            return (i);
        }

        /// <summary>
        /// This is the same upper bound taken over bottom edges for crosscut segments.
        /// </summary>
        private int FindUpperBoundBottomIndex(Offset segmentTop)
        {
            int i = _partsSortedByBottomEdge.Count - 1;
            for (; i > -1; i--)
            {
                var dp = _partsSortedByBottomEdge[i];
                if (dp.AntiGrainDistalOffset <= segmentTop)
                {
                    break;
                }
            }
            return (i);
        }

        /// <summary>
        /// Places each kerf just outside the part, spanning the part's extent along that edge. A
        /// top or left kerf ends at the part's edge (offset minus kerf width), and a bottom or
        /// right kerf starts at it. Top and bottom edges give rip kerfs, while left and right edges
        /// give crosscuts.
        /// </summary>
        private Kerf KerfFromPartEdge(DrawnPart dp, Edge edge)
        {
            Offset offsetFromOrigin, begin, end;
            CutDirection cutDirection;
            switch (edge)
            {
                case Edge.Top:
                    offsetFromOrigin = dp.AntiGrainOffset - _kerfWidth;
                    begin = dp.WithGrainOffset;
                    end = dp.WithGrainOffset + dp.DrawnDimWithGrain;
                    cutDirection = CutDirection.Rip;
                    break;
                case Edge.Bottom:
                    offsetFromOrigin = dp.AntiGrainOffset + dp.DrawnDimAntiGrain;
                    begin = dp.WithGrainOffset;
                    end = dp.WithGrainOffset + dp.DrawnDimWithGrain;
                    cutDirection = CutDirection.Rip;
                    break;
                case Edge.Left:
                    offsetFromOrigin = dp.WithGrainOffset - _kerfWidth;
                    begin = dp.AntiGrainOffset;
                    end = dp.AntiGrainOffset + dp.DrawnDimAntiGrain;
                    cutDirection = CutDirection.Cross;
                    break;
                case Edge.Right:
                    offsetFromOrigin = dp.WithGrainOffset + dp.DrawnDimWithGrain;
                    begin = dp.AntiGrainOffset;
                    end = dp.AntiGrainOffset + dp.DrawnDimAntiGrain;
                    cutDirection = CutDirection.Cross;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return new Kerf(offsetFromOrigin, begin, end, _kerfWidth, KerfStyle.ContinuousCut, cutDirection);
        }
    }
}
