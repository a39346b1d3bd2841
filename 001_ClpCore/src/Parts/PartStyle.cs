namespace ClpCore.Parts
{
    /// <summary>
    /// Milled parts are cut from stock; labor and other parts are non-milled line items.
    /// </summary>
    public enum PartStyle
    {
        Milled = 0,
        Labor = 1,
        Other = 2,

        Normal = Milled,
        Rectangular = Milled,
        Circular = Labor,
        FreeForm = Other,
        Misc = Other,
        Material = Other,
    }

    /// <summary>
    /// The edges of a part: front and back run with the grain, left and right across it.
    /// </summary>
    public enum Edge
    {
        Front = 0,
        Back = 1,
        Left = 2,
        Right = 3,

        Bottom = Front,
        Top = Back,
        Length = Back,
        Ripcut = Left,
        Leading = Left,
        WithGrainTrailing = Right,
        Trailing = Top,
        AntiGrainTrailing = Bottom,
    }
}
