/*
 * Drives the root parts screen. It keeps three summary lists (milled, labor and other) built from
 * the active project and sorted by part ordinal. It also tracks which part-style tab is selected
 * and hands the view rows and detail items. The view attaches in ViewDidLoad; model changes arrive
 * through the context's ModelChanged event and are passed to the view. Update rebuilds the lists,
 * pops any detail screen and reloads the table. Update, OnPartStyleSelected and OnSelectSummaryRow
 * use the view without a null check, so ViewDidLoad must come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ClpCore;
using ClpCore.Formatting;
using ClpCore.Parts;
using ClpCore.Platform;

using ClpModel;

using ClpViewModel.ProjectChooser;

namespace ClpViewModel.Parts
{
  public class PartsRootVM : ProjectChooserHost
  {
    /// <summary>
    /// Null before ViewDidLoad and after ViewDidUnload; OnModelChanged is the only member that
    /// checks for null.
    /// </summary>
    private IPartsRootView _view;

    public PartsRootVM(IUserPrefs prefs, IClpContext context, PlatformSvcs ps) : base (prefs, context, ps)
    {
      MilledSummaries = new List<MilledPartSummaryItem>();
      LaborSummaries = new List<NonMilledPartSummaryItem>();
      OtherSummaries = new List<NonMilledPartSummaryItem>();
      // The milled tab is selected until OnPartStyleSelected picks another.
      SelectedPartStyle = PartStyle.Milled;

      // Attach our context change event handler.
      Context.ModelChanged += OnModelChanged;
    }

    //
    // Public members
    //

    // Summary list data
    public List<MilledPartSummaryItem> MilledSummaries { get; private set; }
    public List<NonMilledPartSummaryItem> LaborSummaries { get; private set; }
    public List<NonMilledPartSummaryItem> OtherSummaries { get; private set; }

    //
    // Event handlers
    //

    public void ViewDidLoad(IPartsRootView view)
    {
      _view = view;
    }

    public void ViewDidUnload()
    {
      _view = null;
    }

    private void OnModelChanged()
    {
      // Changes that arrive while no view is attached are dropped. Otherwise the view is asked to
      // run its update on the main thread.
      if (_view != null) _view.CallUpdateOnMainThread();
    }

    public void Update()
    {
      // Since the app could load from State Saved state from a fresh launch,
      // this is called from ViewDidAppear. See: http://stackoverflow.com/a/7500441

      // Rebuild our summary lists
      RecreateSummaryLists();

      // In case we are already showing a detail view, return to root
      _view.PopToRoot();

      // And trigger a UI update
      OnPartStyleSelected(SelectedPartStyle);
    }

    public void RecreateSummaryLists()
    {
      // New list instances replace the old ones, so a list fetched earlier keeps its old items.
      MilledSummaries = CreateMilledPartSummaries();
      LaborSummaries = CreateLaborPartSummaries();
      OtherSummaries = CreateOtherPartSummaries();
    }

    private List<MilledPartSummaryItem> CreateMilledPartSummaries()
    {
      List<MilledPart> parts = Context.ActivePackage.Project.MilledParts;
      // Rows are ordered by ascending PartOrdinal, so row index N maps to the Nth part in that
      // order.
      IEnumerable<MilledPartSummaryItem> res =
        from part in parts
        orderby part.PartOrdinal
        // Create our summary item
        select new MilledPartSummaryItem(part, Context, UserPrefs);

      return res.ToList();
    }

    private List<NonMilledPartSummaryItem> CreateLaborPartSummaries()
    {
      // Labor rows come from the project's LaborParts, and are sorted the same way as the milled
      // rows.
      List<NonMilledPart> parts = Context.ActivePackage.Project.LaborParts;
      IEnumerable<NonMilledPartSummaryItem> res =
        from part in parts
        orderby part.PartOrdinal
        // Create our summary item
        select new NonMilledPartSummaryItem(part, Context);

      return res.ToList();
    }

    private List<NonMilledPartSummaryItem> CreateOtherPartSummaries()
    {
      // The "other" tab is built from the project's NonMilledParts list.
      List<NonMilledPart> parts = Context.ActivePackage.Project.NonMilledParts;
      IEnumerable<NonMilledPartSummaryItem> res =
        from part in parts
        orderby part.PartOrdinal
        // Create our summary item
        select new NonMilledPartSummaryItem(part, Context);

      return res.ToList();
    }

    // Currently selected part style tab
    public int RowsInSelectedSummaryList { get { return GetPartsCount(SelectedPartStyle); } }
    public int GetPartsCount(PartStyle style)
    {
      switch(style)
      {
        case PartStyle.Milled: return MilledSummaries.Count;
        case PartStyle.Labor: return LaborSummaries.Count;
        case PartStyle.Other: return OtherSummaries.Count;
      }
      // Any PartStyle other than Milled, Labor or Other throws.
      throw new ArgumentOutOfRangeException("style");
    }

    public PartStyle SelectedPartStyle { get; private set; }

    public void OnPartStyleSelected(PartStyle style)
    {
      // This is the only place the selected tab changes.
      SelectedPartStyle = style;
      // Let the view know which set of data to plug in
      _view.ReloadSummaryTable();
    }

    public MilledPartSummaryItem GetMilledSummaryItem(int row)
    {
      // The row always indexes the milled list, whatever tab is selected; an out-of-range row
      // throws.
      return MilledSummaries[row];
    }

    public MilledPartDetailItem GetMilledDetailItem(int row)
    {
      // A new detail item is built on each call, so it reads the part's values at that moment.
      return new MilledPartDetailItem(MilledSummaries[row].Part, Context);
    }
    
    public NonMilledPartSummaryItem GetNonMilledSummaryItem(int row)
    {
      // The list is chosen by the selected tab: Labor reads LaborSummaries, and every other style
      // reads OtherSummaries.
      return SelectedPartStyle == PartStyle.Labor ? LaborSummaries[row] : OtherSummaries[row];
    }

    public NonMilledPartDetailItem GetNonMilledDetailItem(int row, PartStyle style)
    {
      // The list is chosen by the style argument, not by SelectedPartStyle.
      NonMilledPart part =  style == PartStyle.Labor ? LaborSummaries[row].Part : OtherSummaries[row].Part;  
      return new NonMilledPartDetailItem(part, Context);
    }

    public void OnSelectSummaryRow(int row)
    {
      // An empty list shows no detail; the row itself is passed to the view unchecked.
      if(RowsInSelectedSummaryList > 0)
        _view.ShowPartDetail(SelectedPartStyle, row);
    }
  }
}
