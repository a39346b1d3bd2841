namespace ClpViewModel.ProjectChooser
{
    public enum ProjectSummaryDisplayMode
    {
        Normal,
        Selected,
        /// <summary>
        /// Shown while a project is loading or calculating for the first time, before any summary
        /// is available.
        /// </summary>
        Loading,            // project is loading/calculating for first time
        ModifiedExternallyOrNotViewed,
        Error,
        FirstTimePopupState = ModifiedExternallyOrNotViewed
    }
}
