namespace ClpCore.Diagrams
{
    /// <summary>
    /// Normal kerfs are the continuous through cuts; exposed-edge kerfs trim the stock's edges.
    /// </summary>
    public enum KerfStyle
    {
        ContinuousCut = 0,
        ExposedEdge = 1,

        Normal = ContinuousCut,
    }

    /// <summary>
    /// Rip cuts run with the grain (horizontal on a diagram), cross cuts against it.
    /// </summary>
    public enum CutDirection
    {
        Rip = 0,
        Cross = 1,

        Horizontal = Rip,
        AgainstGrain = Cross,
        Vertical = Cross,
    }
}
