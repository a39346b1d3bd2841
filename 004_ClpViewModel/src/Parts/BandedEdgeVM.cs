/*
 * Turns one edge of a part's banding spec into display data. CreateFromSpec picks that edge's
 * BandingSizeCost and copies its code, description and color index, plus a fixed edge label.
 * Setters are private and the constructor is private, so values never change after creation.
 */
using ClpCore.Parts;

using ClpModel;

namespace ClpViewModel.Parts
{
  public class BandedEdgeVM
  {
    private BandedEdgeVM()
    {
      Code = string.Empty;
      Name = string.Empty;
      EdgeName = string.Empty;
    }

    /// <summary>
    /// The chosen edge's spec entry must be non-null, because its members are read without a check;
    /// PartBandingSpecVM tests each edge before calling.
    /// </summary>
    public static BandedEdgeVM CreateFromSpec(PartBandingSpec spec, Edge edge)
    {
      Clp.Materials.BandingSizeCost sc = null;
      string edgeName = "Front";
      switch(edge)
      {
        case Edge.Front:
          sc = spec.Front;
          edgeName = "Front";
          break;
        case Edge.Back:
          sc = spec.Back;
          edgeName = "Back";
          break;
        case Edge.Left:
          sc = spec.Left;
          edgeName = "Left";
          break;
        case Edge.Right:
          sc = spec.Right;
          edgeName = "Right";
          break;
      }

      var ret = new BandedEdgeVM
                  {
                    Code = sc.Code,
                    Name = sc.Description,
                    EdgeName = edgeName,
                    ColorIndex = sc.ColorIndex
                  };

      return ret;
    }

    public string EdgeName { get; private set; }

    public string Code { get; private set; }

    public string Name { get; private set; }

    public string LongDisplayName
    {
      get
      {
        // Code "B7" with Name "Oak" gives "[B7] Oak"; a null or empty Code gives just "Oak".
        string format = string.IsNullOrEmpty(Code) 
                          ? "{1}"
                          : "[{0}] {1}";
        return string.Format(format, Code, Name);
      }
    }

    public int ColorIndex { get; private set; }
  }
}
