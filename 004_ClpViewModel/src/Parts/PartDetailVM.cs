/*
 * Builds the detail-screen view models for one part, filled from the model part in their
 * constructors. PartBandingSpecVM maps each edge to a BandedEdgeVM, or to null when that edge is
 * unbanded. Most detail values are read once at construction and keep those values afterwards.
 * CutCount, Diagrams, DiagramsTextList and Style read the part on every get. Setting CutCount
 * writes back through IClpContext.UpdatePart.
 */
using System.Collections.Generic;
using System.Linq;

using Clp.Materials;

using ClpCore;
using ClpCore.Dimensions;
using ClpCore.Formatting;
using ClpCore.Materials;
using ClpCore.Parts;

using ClpModel;
using ClpModel.Extensions;

using ClpViewModel.Diagrams;

namespace ClpViewModel.Parts
{
  public class PartBandingSpecVM
  {
    /// <summary>
    /// Holds one key for every Edge value; a null value means that edge has no banding.
    /// </summary>
    public Dictionary<Edge, BandedEdgeVM> Edges;

    public PartBandingSpecVM()
    {
      Edges = new Dictionary<Edge, BandedEdgeVM>();
      // Seeding every enum value with null means any Edge can be looked up without a missing-key
      // exception. IsAnyEdgeBanded relies on unbanded edges staying null.
      foreach(Edge e in System.Enum.GetValues(typeof(Edge)))
        Edges[e] = null;
    }

    /// <summary>
    /// The spec itself is dereferenced, so it must not be null. Only edges with a non-null entry
    /// get a BandedEdgeVM; the rest keep the null seeded by the constructor.
    /// </summary>
    public static PartBandingSpecVM CreateFromSpec(PartBandingSpec spec)
    {
      var ret = new PartBandingSpecVM();
      if(null != spec.Front)
        ret.Edges[Edge.Front] = BandedEdgeVM.CreateFromSpec(spec, Edge.Front);
      if(null != spec.Back)
        ret.Edges[Edge.Back] = BandedEdgeVM.CreateFromSpec(spec, Edge.Back);
      if(null != spec.Left)
        ret.Edges[Edge.Left] = BandedEdgeVM.CreateFromSpec(spec, Edge.Left);
      if(null != spec.Right)
        ret.Edges[Edge.Right] = BandedEdgeVM.CreateFromSpec(spec, Edge.Right);

      return ret;
    }

    public bool IsAnyEdgeBanded
    {
      get
      {
        return Edges.Any(i => null != i.Value);
      }
    }
  }

  public class MilledPartDetailItem
  {
    private readonly MilledPart _part;
    private readonly IClpContext _context;

    public MilledPartDetailItem(MilledPart part, IClpContext context)
    {
      _part = part;
      _context = context;

      PartNum = _part.PartOrdinal.ToString();
      // Math.Round rounds halves to even before the cast, so an ExtQty of 2.5 gives 2 copies and
      // 3.5 gives 4.
      TotalCopies = (uint)System.Math.Round(_part.ExtQty);
      SkipCount = _part.SkipCount;
      // The reason text is looked up only when some copies are skipped; with a SkipCount of 0 it
      // stays empty.
      SkipReason = (_part.SkipCount == 0)
                     ? string.Empty
                     : ViewModelSvcs.TextForSkipReason(_part.SkipReason);
      Description = _part.Description;
      SubAssembly = _part.SubAssy;
      Thickness = _part.Thickness;
      FinishedWidth = _part.FinishedWidth;
      FinishedLength = _part.FinishedLength;
      FinalCutWidth = _part.FinalCutWidth;
      FinalCutLength = _part.FinalCutLength;
      RoughWidth = _part.RoughWidth;
      RoughLength = _part.RoughLength;
      MaterialTypeHeader = ViewModelSvcs.NameForMatClass(_part.Material.MatClass);
      MaterialName = _part.Material.Name;
      PartPadding = _part.Material.PartPadding;
      Info = _part.Info;
      Notes = _part.Notes;
      Banding = PartBandingSpecVM.CreateFromSpec(_part.Banding);
    }

    public uint CutCount
    {
      get { return _part.CutCount; }
      set
      {
        // Values above TotalCopies are ignored without an error. With TotalCopies 4, setting 5
        // changes nothing and setting 3 is stored. An accepted value is written to the part, saved
        // through the context, and then announced with the user-prefs changed event.
        if (value <= TotalCopies)
        {
          _part.CutCount = value;
          _context.UpdatePart(_part);
          UserPrefs.Instance.FireChangedEvent();
        }
      }
    }

    public bool IsCutCountEditable
    {
      // Editing is allowed when the project tracks cuts by bare sheets, or when the part's
      // material is itself sheet stock.
      get { return _context.ActivePackage.Project.Settings.CutTrackingMethod == CutCountTrackingMethod.BareSheets ||
                   MaterialClass.Sheet == _part.Material.MatClass; }
    }

    //
    // System info
    public MilledPart Part { get { return _part; } }

    //
    // Stuff shown in UI
    public string PartNum { get; private set; }
    public uint TotalCopies { get; private set; }
    public uint SkipCount { get; private set; }
    public string SkipReason { get; private set; }
    public string Description { get; private set; }
    public string SubAssembly { get; private set; }
    public Dimension Thickness { get; private set; }
    public Dimension FinishedWidth { get; private set; }
    public Dimension FinishedLength { get; private set; }
    public Dimension FinalCutWidth { get; private set; }
    public Dimension FinalCutLength { get; private set; }
    public Dimension RoughWidth { get; private set; }
    public Dimension RoughLength { get; private set; }
    public string MaterialTypeHeader { get; private set; }
    public string MaterialName { get; private set; }
    public Dimension PartPadding { get; private set; }
    public string Info { get; private set; }
    public string Notes { get; private set; }
    public string DiagramsTextList { get { return _part.DiagramSequenceInfo.GetFormattedDiagramList(); } }
    public IEnumerable<DiagramStack> Diagrams { get { return _part.DiagramSequenceInfo.Diagrams; } }

    /// <summary>
    /// The final-cut and rough rows are shown only when width or length differs from the finished
    /// size, using Dimension's != operator.
    /// </summary>
    public bool IsShowFinalCutDims { get { return (FinalCutWidth != FinishedWidth || FinalCutLength != FinishedLength); } }
    public bool IsShowRoughDims { get { return (RoughWidth != FinishedWidth || RoughLength != FinishedLength); } }

    public PartBandingSpecVM Banding { get; private set; }

    public IClpContext Context { get { return _context; } }

    public DetailDiagramContext GetDetailDiagramContextForJump(int diagramIndex)
    {
      // diagramIndex is zero-based, and ElementAt throws if it is past the end of Diagrams.
      DiagramStack stack = Diagrams.ElementAt(diagramIndex);
      var dvm = GetDiagramVMForStack(stack);

      // The total is the count of every diagram for the part, and the position is one-based. Index
      // 0 of 3 diagrams becomes diagram 1 of 3.
      int totalDiagramsInStack = Diagrams.Count();
      int currentDiagram = diagramIndex+1;

      return new DetailDiagramContext(dvm, totalDiagramsInStack, currentDiagram, Part);
    }

    public DiagramVM GetDiagramVMForStack(DiagramStack stack)
    {
      // The context resolves the stack's group, whose Prefix is passed to the DiagramVM; each call
      // creates a new DiagramVM.
      DiagramGroup group = _context.GetGroupForStack(stack);
      return new DiagramVM(stack, group.Prefix, _context);
    }

  }

  public class NonMilledPartDetailItem
  {
    private readonly NonMilledPart _part;
    private readonly IClpContext _context;

    public NonMilledPartDetailItem(NonMilledPart part, IClpContext context)
    {
      _part = part;
      _context = context;

      PartNum = part.PartOrdinal.ToString();
      // Unlike the milled item, the quantity is not rounded, so fractional amounts such as hours
      // or lengths keep their fraction.
      TotalQty = (float)part.ExtQty;
      PartOptionalDescription = part.Description;
      MaterialName = part.SizeCost.Description;
      SubAssembly = part.SubAssy;
      Info = part.Info;
      Notes = part.Notes;
      // The header is the name of the material entry that owns this size cost in the active
      // package.
      MaterialTypeHeader = _context.ActivePackage.Materials.FindParentWithSizeCost(part.SizeCost).Name;
      Units = part.SizeCost.PhysicalUnits.ToString();
    }

    public PartStyle Style { get { return _part.PartStyle; } } 

    //
    // Stuff shown in UI
    public string PartNum { get; private set; }
    public float TotalQty { get; private set; }
    public string PartOptionalDescription { get; private set; }
    public string MaterialName { get; private set; }
    public string SubAssembly { get; private set; }
    public string Info { get; private set; }
    public string Notes { get; private set; }
    public string MaterialTypeHeader { get; private set; }
    public string Units { get; private set; }
  }
}
