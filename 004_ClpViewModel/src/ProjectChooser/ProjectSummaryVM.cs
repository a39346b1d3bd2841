using System;

using ClpCore.Platform;

using ClpModel.Repos;

namespace ClpViewModel.ProjectChooser
{
  public class ProjectSummaryVM
  {
    private readonly ProjectMetaData _md;
    private readonly PlatformSvcs _platformSvc;
    private string _errorMsg;
    private ProjectSummaryDisplayMode _modePriorToLoading;

    public ProjectSummaryVM(ProjectMetaData md, string activeProjectName, PlatformSvcs ps)
    {
      _md = md;
      _platformSvc = ps;

      DisplayMode =
        ProjectSummaryDisplayMode.Normal;

      // External-modification and never-loaded status take priority over being the active project.
      if(MetaDataStatus.Modified == md.Status ||
         MetaDataStatus.NotAvailable == md.Status)
      {
        DisplayMode =
          ProjectSummaryDisplayMode.ModifiedExternallyOrNotViewed;
      }
      else if(!string.IsNullOrEmpty(activeProjectName) && md.ProjectName == activeProjectName)
      {
        DisplayMode =
            ProjectSummaryDisplayMode.Selected;
      }
    }


    public bool IsSelected
    {
      get { return ProjectSummaryDisplayMode.Selected == DisplayMode; }
    }

    public bool IsLoading
    {
      get { return ProjectSummaryDisplayMode.Loading == DisplayMode; }
    }


    public string ProjectName { get { return _md.ProjectName; } }

    // Detail1 changes depending on describe mode
    private string ResolveDetail1Text()
    {
      if(ProjectSummaryDisplayMode.Error == DisplayMode)
        return _errorMsg;

      return _platformSvc.GetShortDateString(_md.LoadDate);
    }

    //
    // Puts the view model into a presentation mode that 
    // displays the state of a failed load.  For testing.
    // 
    public void SetErrorMode(string msg)
    {
      _errorMsg = msg;
      DisplayMode = ProjectSummaryDisplayMode.Error;
    }

    public ProjectSummaryDisplayMode DisplayMode { get; private set; }

    /// <summary>
    /// Sets the display mode to loading. The view model does not support a progress bar, so that's not
    /// updatable.  There was a time that SetCancelLoading() returned to normal mode, but that can't
    /// be simply done when the project was just opened and there's no instance of the view.
    /// </summary>
    public void SetIsLoading()
    {
      // Saves the current mode so SetCancelLoading can restore it; calling twice saves Loading
      // itself.
      _modePriorToLoading = DisplayMode;
      DisplayMode = ProjectSummaryDisplayMode.Loading;
    }

    public void SetCancelLoading()
    {
      DisplayMode = _modePriorToLoading;
    }

    public string Detail1 { get { return ResolveDetail1Text(); } }

    public string Detail2 
    { 
      get 

      {
        // Singular only for exactly one, e.g. "1 part", "0 parts".
        if(MetaDataStatus.Valid == _md.Status)
          return string.Format("{0} {1}", _md.PartsCount, _md.PartsCount == 1 ? "part" : "parts");
        else if(MetaDataStatus.Modified == _md.Status)
          return "Externally modified";
        else
          return "Not yet viewed";
      }
    }

    public DateTime SortDate 
    { 
      get 
      {
        return _md.LoadDate;
      } 
    }

    public string DiagramsCountText
    {
      get { return (MetaDataStatus.Valid == _md.Status) ? string.Format("{0} {1}", _md.DiagramsCount, _md.DiagramsCount == 1 ? "diagram": "diagrams") : string.Empty; }
    }

    public string TotalCostText
    {
      // Counts and cost are shown only for Valid status, as other states carry no loaded values.
      get { return (MetaDataStatus.Valid == _md.Status) ? _md.TotalCost.ToString("C") : string.Empty; }
    }
  }
}
