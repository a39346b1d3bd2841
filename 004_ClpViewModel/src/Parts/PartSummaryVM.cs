/*
 * Row-level summary items for the parts list. A milled item formats its quantity on each read,
 * following the user's quantity display preference. A non-milled item fixes its quantity text when
 * it is created. In both, IsChecked reads the part's Checked flag live. ToggleChecked flips that
 * flag and saves the part through the context, so the next read shows the new state.
 */
using ClpCore;
using ClpCore.Materials;
using ClpCore.Parts;
using ClpCore.Formatting;

namespace ClpViewModel.Parts
{
  public class MilledPartSummaryItem
  {
    private readonly ClpModel.MilledPart _part;
    private readonly ClpModel.IClpContext _context;
    private readonly ClpModel.IUserPrefs _prefs;

    public MilledPartSummaryItem(ClpModel.MilledPart part, ClpModel.IClpContext context, ClpModel.IUserPrefs prefs)
    {
      _part = part;
      _context = context;
      _prefs = prefs;

      Style = PartStyle.Milled;
      PartNum = _part.PartOrdinal.ToString();
      // Rounded halves go to even, so an ExtQty of 2.5 counts as 2.
      Count = (uint)System.Math.Round(part.ExtQty);
      IsDiscreteQty = true;
      // The dimensions are captured once from the part's thickness and finished width and length.
      DimensionArgs = new DimensionLabelArgs(part.Thickness, part.FinishedWidth, part.FinishedLength);
    }

    //
    // Convenient accessors to underlying part
    //
    private uint Count { get; set; }

    public ClpModel.MilledPart Part { get { return _part; } }
    public PartStyle Style { get; private set; }

    //
    // Specific data exposed to view
    //
    public string PartNum { get; private set; }
    public string Description { get { return _part.Description; } } 

    // With respect to subtotal columns, Height == Thickness
    public DimensionLabelArgs DimensionArgs { get; private set; }

    public string FormattedQty
    {
      get
      {
        // Copies style shows "x4" for 4 copies. Any other style shows cut against total, for
        // example "2/4". The preference and CutCount are read on each get, so a change shows up on
        // the next read.
        return _prefs.PartQtyDisplayStyle == QtyDisplayStyle.Copies 
               ? string.Format("x{0}", Count)
               : string.Format("{0}/{1}", _part.CutCount, Count); 
      }
    }

    public bool IsChecked
    {
      get { return _part.Checked; }
    }

    //
    // Provided to the view.  Probably shouldn't be required.
    //
    public bool IsDiscreteQty { get; private set; }

    //
    // Action from view
    //
    public void ToggleChecked()
    {
      // Flipping the model flag and then calling UpdatePart saves the change; IsChecked then
      // reports the new value.
      _part.Checked = !_part.Checked;
      _context.UpdatePart(_part);
    }
  }

  public class NonMilledPartSummaryItem
  {
    private readonly ClpModel.NonMilledPart _part;
    private readonly ClpModel.IClpContext _context;

    public NonMilledPartSummaryItem(ClpModel.NonMilledPart part, ClpModel.IClpContext context)
    {
      _part = part;
      _context = context;

      Style = part.PartStyle;
      PartNum = part.PartOrdinal.ToString();
      IsDiscreteQty = false;
      // Built once from the part's physical units and ExtQty. "n2" gives two decimals with group
      // separators, so 1234.5 appears as "1,234.50" under an en-US culture.
      FormattedQty = string.Format("{0}: {1}",
                                    part.SizeCost.PhysicalUnits, 
                                    part.ExtQty.ToString("n2"));
    }

    //
    // Convenient accessors to underlying part
    //
    public ClpModel.NonMilledPart Part { get { return _part; } }
    public PartStyle Style { get; private set; }

    //
    // Specific data exposed to view
    //
    public string PartNum { get; private set; }
    public string MaterialDescription { get { return _part.SizeCost.Description; } } 
    public string PartDescription { get { return _part.Description; } } 
    public string FormattedQty { get; private set; }

    public bool IsChecked
    {
      get { return _part.Checked; }
    }

    //
    // Provided to the view.  Probably shouldn't be required.
    //
    public bool IsDiscreteQty { get; private set; }

    //
    // Action from view
    //
    public void ToggleChecked()
    {
      // Same write-through as the milled toggle: flip the part's flag, then save it through the
      // context.
      _part.Checked = !_part.Checked;
      _context.UpdatePart(_part);
    }
  }
}
