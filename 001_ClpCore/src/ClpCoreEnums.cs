namespace ClpCore
{
    /// <summary>
    /// Manual: cut counts are entered by hand. Automatic: done diagrams set the cut counts.
    /// </summary>
    public enum CutCountTrackingMethod
    {
        Manual = 0,
        Automatically = 1,

        BareSheets = Manual,
        Replay = Automatically,
        ConditionalFormat = Automatically,
        DoneAdjustsCutCount = Automatically,
        ReComputation = Manual,
        CurrentInch = Automatically,
    }

    public enum QtyDisplayStyle
    {
        QtyOnly = 0,
        CutAndQty = 1,

        Copies = QtyOnly,
    }

    public enum TristateBool
    {
        False = 0,
        True = 1,
        Mixed = 2,

        No = False,
        Yes = True,
    }
}
