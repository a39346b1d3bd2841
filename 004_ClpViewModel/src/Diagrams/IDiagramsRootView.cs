namespace ClpViewModel.Diagrams
{
    // Used for table section row insert/delete/reload calls on the main summary table
    public enum RowChangeStyle
    {
        Insert,
        Delete,
        Reload
    }

    public interface IDiagramsRootView
    {
        void CallUpdateOnMainThread();
        void ReloadTable();
        void PopToRoot();
    }

    /// <summary>
    /// Corner from which diagram coordinates are measured.
    /// </summary>
    public enum OriginLocation
    {
        bottomLeft,
        bottomRight,
        TopLeft,
        Left = bottomLeft
    }

    public enum GrainOrientaion
    {
        GrainVertical,
        GrainHorizontal,
        Vertical = GrainVertical,
        Horizontal = GrainHorizontal
    }
}
