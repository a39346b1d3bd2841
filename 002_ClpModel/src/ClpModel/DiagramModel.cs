/*
 * Models a project's cutting diagrams. A DiagramStack is one diagram with Count and DoneCount, and
 * it takes its geometry, stats and kerfs from a MetaDiagram for its CurrentStyle. Stacks are
 * gathered into DiagramGroups by material and stock thickness. A group numbers its stacks from 1
 * in the order they are added, and groups sort lineal before planar, then by material name, then
 * by thickness. DrawnPart places a milled part as a rectangle and swaps length and width when the
 * part is rotated. KerfCollection holds rip and cross kerfs and picks out cuts that span the whole
 * stock.
 */
using System.Text;
using Clp.Materials;
using ClpCore;
using ClpCore.Diagrams;
using ClpCore.Dimensions;
using ClpCore.Formatting;
using ClpCore.Materials;
using ClpCore.Parts;
using ClpCore.Platform;
using System.Collections.Generic;
using System.Linq;
using System;

namespace ClpModel
{
    public class DiagramGeometry
    {
        public DiagramGeometry(IEnumerable<DrawnPart> parts)
        {
            // The part sequence is copied into a new list, so later changes to the source do not
            // reach it.
            Parts = new List<DrawnPart>(parts);
        }

        public List<DrawnPart> Parts { get; private set; }
    }

    /// <summary>
    /// Prefix stays null until SetPrefix is called; DiagramSequenceInfo prints it before each
    /// sequence number.
    /// </summary>
    public class DiagramGroup : IComparable<DiagramGroup>
    {
        public DiagramGroup(MilledMaterial material, Dimension stockThickness)
        {
            Material = material;
            StockThickness = stockThickness;
            LabelArgs = new DimensionLabelArgs(stockThickness, material.Name); // The variables are used reverse of the name because for this purpose it's nicer to say "Material Thickness" than "Thickness Material" even if it's not technically correct.
            Diagrams = new List<DiagramStack>();
        }

        public MilledMaterial Material { get; private set; }
        public Dimension StockThickness { get; private set; }
        public List<DiagramStack> Diagrams { get; private set; }
        public string Prefix { get; private set; }
        public DimensionLabelArgs LabelArgs { get; private set; }

        public void AddDiagram(DiagramStack stack)
        {
            Diagrams.Add(stack);
            // Numbers start at 1 and follow the order of adding: the third stack added gets 3.
            stack.SequenceNum = Diagrams.Count;
        }

        public void SetPrefix(string prefix)
        {
            Prefix = prefix;
        }

        public int CompareTo(DiagramGroup other)
        {
            // Lineal always sorts before planar, whatever the names. Pairs of the same class go on
            // to compare name, then thickness: Oak at 0.75 comes before Oak at 1.0.
            if (this.Material.MatClass == MaterialClass.Lineal && other.Material.MatClass == MaterialClass.Planar)
            {
                return -1;
            }
            else if (other.Material.MatClass == MaterialClass.Lineal && this.Material.MatClass == MaterialClass.Planar)
            {
                return 1;
            }

            int comp = this.Material.Name.CompareTo(other.Material.Name);
            if (comp != 0)
            {
                return comp;
            }

            double diff = this.StockThickness.Inches - other.StockThickness.Inches;
            if (diff != 0)
            {
                // Only the sign is returned, because casting a small difference such as 0.25 to
                // int would give 0 and make the groups equal.
                return diff < 0 ? -1 : 1;
            }

            return 0;
        }
    }

    /// <summary>
    /// Each AddTracking call overwrites Group, so the list is formatted with the prefix of the
    /// group passed last.
    /// </summary>
    public class DiagramSequenceInfo
    {
        public DiagramSequenceInfo()
        {
            DiagramsSet = PCLHelper.Instance.CreateSortedSet<DiagramStack>();
        }

        public DiagramGroup Group { get; private set; }
        public BDSortedSet<DiagramStack> DiagramsSet { get; private set; }
        public IEnumerable<DiagramStack> Diagrams { get { return DiagramsSet; } }

        public void AddTracking(DiagramGroup group, DiagramStack stack)
        {
            Group = group;
            DiagramsSet.Add(stack);
        }

        public string GetFormattedDiagramList()
        {
            StringBuilder result = new StringBuilder();
            bool first = true;
            // Entries are joined by a comma and a space: prefix A with stacks 1 and 3 gives "A1,
            // A3".
            foreach (DiagramStack stack in DiagramsSet)
            {
                if (!first) {
                    result.Append(", ");
                } else{
                    first = false;
                }
                result.AppendFormat("{0}{1}", Group.Prefix, stack.SequenceNum);
            }
            return result.ToString();
        }
    }

    public class DiagramStack : IComparable<DiagramStack>
    {
        GeometryStyle _currentStyle;
        public DiagramStack(uint count, GeometryStyle curStyle,
            StockSpec stockSpec, MetaDiagram metaDiagram, uint doneCount)
        {
            Count = count;
            MetaDiagram = metaDiagram;
            CurrentStyle = curStyle;
            StockSpec = stockSpec;
            DoneCount = doneCount;
        }

        public uint Count { get; private set; }

        public uint DoneCount { get; set; }

        public GeometryStyle CurrentStyle { 
            get { return _currentStyle; }
            set {
                // A style is accepted only if the MetaDiagram has geometry for it, which keeps
                // CurrentGeometry lookups valid; so the constructor must set MetaDiagram before
                // CurrentStyle.
                if (!MetaDiagram.IsGeometryAvailable(value))
                {
                    throw new System.InvalidOperationException("Style not available");
                }
                _currentStyle = value;
            }
        }

        public TristateBool Done {
            get {
                // With Count 4, DoneCount 0 gives False, 4 gives True, and any other value gives
                // Mixed.
                if (DoneCount == 0) {
                    return TristateBool.False;
                }

                if (Count == DoneCount) {
                    return TristateBool.True;
                }

                return TristateBool.Mixed;
            }
        }

        public int DbId { get; set; }

        public StockSpec StockSpec { get; private set; }
        public MetaDiagram MetaDiagram { get; private set; }

        // set when added to group
        public int SequenceNum { get; set; }

        public DiagramGeometry CurrentGeometry { get {
            return MetaDiagram.GetGeometryForStyle(CurrentStyle);
        } }

        public GeoStats CurrentGeoStats { get {
            return MetaDiagram.GetGeoStatsForStyle(CurrentStyle);
        } }

        public List<Kerf> GetCurrentThroughCutKerfs(CutDirection cutDirection)
        {
            // The MetaDiagram builds the kerf collection from this stack on the first request for
            // a style and reuses it afterwards.
            KerfCollection kerfs = MetaDiagram.GetKerfCollectionForStyle(CurrentStyle, this);
            return kerfs.ExtractSortedThroughCuts(cutDirection, this.StockSpec);
        }

        public int CompareTo(DiagramStack other)
        {
            // Stacks sort by sequence number, that is, in the order they were added to their
            // group.
            return SequenceNum - other.SequenceNum;
        }
    }

    public class DrawnPart
    {
        readonly DimensionalRect _rect;

        public DrawnPart(MilledPart part, bool isRotated, Offset withGrainOffset, Offset antiGrainOffset)
        {
            this.Part = part;
            this.IsRotated = isRotated;
            // The rectangle's size comes from the DrawnDim properties, which read Part and
            // IsRotated, so both must be set before this call.
            _rect = new DimensionalRect(
                withGrainOffset, antiGrainOffset, 
                DrawnDimWithGrain, DrawnDimAntiGrain);
        }

        public Offset2D Position { get { return _rect.Position; } }
        public MilledPart Part { get; private set; }
        public bool IsRotated { get; private set; }

        public Offset WithGrainOffset { get { return Position.WithGrainOffset; } }
        public Offset AntiGrainOffset { get { return Position.AntiGrainOffset; } }
        public Offset WithGrainDistalOffset { get { return _rect.DistalPosition.WithGrainOffset; } }
        public Offset AntiGrainDistalOffset { get { return _rect.DistalPosition.AntiGrainOffset; } }
        public DimensionalRect Rect { get { return _rect; } }

        public Offset GetOffsetForEdge(Edge edge)
        {
            // Leading and Trailing give the near offsets along and across the grain; the two
            // trailing edges named by grain give the far, distal offsets.
            switch (edge)
            {
                case Edge.Leading:
                    return WithGrainOffset;
                case Edge.WithGrainTrailing:
                    return WithGrainDistalOffset;
                case Edge.Trailing:
                    return AntiGrainOffset;
                case Edge.AntiGrainTrailing:
                    return AntiGrainDistalOffset;
                default:
                    throw new ArgumentOutOfRangeException("edge");
            }
        }

        /// <summary>
        /// Rotation swaps the rough sizes: a 30 by 6 part drawn rotated spans 6 along the grain and
        /// 30 across it.
        /// </summary>
        public Dimension DrawnDimWithGrain { get { return IsRotated ? Part.RoughWidth : Part.RoughLength; } }
        public Dimension DrawnDimAntiGrain { get { return IsRotated ? Part.RoughLength : Part.RoughWidth; } }

        public bool HitTest(Offset2D pt)
        {
            return _rect.HitTest(pt);
        }
    }

    public class FixedStats
    {
        public FixedStats() { }

        public float PartsRoughAreaSqIn { get; set; }
        public float WastePct { get; set; }
        public float PartsPerimInches { get; set; }
        public float LinealStockInches { get; set; }
    }

    public class GeoStats
    {
        public GeoStats() { }

        /// <summary>
        /// Each cut figure is kept twice, once counting padding and once without it.
        /// </summary>
        public uint NumberOfCutsIncludingPadding { get; set; }
        public uint NumberOfCutsExcludingPadding { get; set; }
        public float CutLengthInchesIncludingPadding { get; set; }
        public float CutLengthInchesExcludingPadding { get; set; }
    }

    class KerfCollection
    {
        List<Kerf> _ripKerfs = new List<Kerf>();
        List<Kerf> _crossKerfs = new List<Kerf>();

        internal KerfCollection(List<Kerf> ripCuts, List<Kerf> crossCuts)
        {
            _ripKerfs = ripCuts;
            _crossKerfs = crossCuts;
        }

        internal List<Kerf> GetKerfsForCutDirection(CutDirection cutDirection)
        {
            // Any direction other than Rip gets the cross-cut list.
            return (cutDirection == CutDirection.Rip ? _ripKerfs : _crossKerfs);
        }

        internal List<Kerf> ExtractSortedThroughCuts(CutDirection cutDirection, StockSpec stockSpec) {
            Dimension stockExtent = stockSpec.RoughSizeInDirection(cutDirection);
            // Only kerfs whose extent equals the stock's rough size in that direction are kept.
            // With stock 96 in that direction, a 96 kerf stays and a 40 kerf is dropped. The
            // result is a new list in stored order.
            IEnumerable<Kerf> kerfs = GetKerfsForCutDirection(cutDirection).Where(k => k.Extent == stockExtent);
            return kerfs.ToList();
        }
    }
}
