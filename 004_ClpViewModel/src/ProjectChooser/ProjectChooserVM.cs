using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using ClpCore.Platform;

using ClpModel;
using ClpModel.Repos;

namespace ClpViewModel.ProjectChooser
{
  /// <summary>
  /// Assists in presenting the user with a filterable/sortable list of 
  /// all available project metadata and provides the means to negotiate
  /// a project in the file repository. The caller is expected to call methods
  /// in viewdidload, viewdidappear, viewdiddisappear.
  /// </summary>
  public class ProjectChooserVM
  {
    private readonly IClpContext _context;
    private readonly IUserPrefs _prefs;
    private readonly PlatformSvcs _platformSvc;
    private IProjectChooserView _view;
    private string _fileToLoadOnViewDidAppear;

    public ProjectChooserVM(IUserPrefs prefs, IClpContext context, PlatformSvcs ps)
    {
      _prefs = prefs;
      _context = context;
      _platformSvc = ps;
      Projects = new List<ProjectSummaryVM>();
    }

    //
    // note: caller is expected to call this on ViewDidLoad.
    //
    public void ViewDidLoad(IProjectChooserView view, string filepathToOpen, Stream inStream)
    {
      _view = view;

      // If needed, sae a flag to user prefs to indicate the first run info has
      // been shown.  This flag will never be cleared.
      if(!_prefs.IsFirstTimeInfoAlreadyShown)
        ShowFirstTimeInfo();

      // If the user managed to launch the app from an email attachment,
      // register the file as a new project in the app's document store.
      if(null != filepathToOpen)
      {
        // An empty result (the copy failed) is kept as an empty name, which ViewDidAppear later
        // reports as an open error.
        string outFileToLoad = _context.PrepareFileForOpenUrl(filepathToOpen, inStream);
        if(null != outFileToLoad)
          _fileToLoadOnViewDidAppear = _platformSvc.FileSvc.GetFileNameWithoutExtension(outFileToLoad);
      }
    }

    //
    // note: caller is expected to call this on ViewWillAppear.  The reasons the
    //       subject is observer is to make the UI responsive. This means that
    //       we can't commit a change to user prefs until the UI has done an animation.
    //
    public void ViewWillAppear(IProjectChooserView view)
    {
      _view = view;
      UpdateProjectsList();
    }

    /// <summary>
    /// Runs once per pending file: _fileToLoadOnViewDidAppear is cleared here, so a later appear
    /// does not open the same file again.
    /// </summary>
    public void ViewDidAppear()
    {
      // Automatically loads a proejct if the app was launched from a URL.
      if(null == _fileToLoadOnViewDidAppear)
        return;
      string fileToLoad = _fileToLoadOnViewDidAppear;
      _fileToLoadOnViewDidAppear = null;

      // If we fail to find a file associated with the URL, show an error and
      // return to typical app flow.
      if(string.Empty == fileToLoad)
      {
        _view.ShowFileOpenErrorMsg();
        return;
      }

      // If we fail to find a project corresponding to the filepath
      // associated with the URL, show an error and return to typical
      // app flow.
      int index = IndexOfProjectFromName(fileToLoad);
      if(index < 0)
      {
        _view.ShowFileOpenErrorMsg();
        return;
      }

      // Auto-select a particular project; this will load the file.
      _view.SelectProject(index);
    }

    public void ViewDidDisappear()
    {
      // If we happen to be loading a project, cancel now
      CancelLoading();

      // Dropping the reference stops later calls from reaching a view that has gone away.
      _view = null; // <--- very important that the view not be disposed.
    }

    //
    // <summary>
    // The list of all projects found in file repository.
    // </summary>
    public List<ProjectSummaryVM> Projects { get; private set; }

    //
    // <summary>
    // Indicates the project name of the active project if such a thing exists.
    // </summary>
    //
    public string ActiveProjectName { get { return _context.ActiveProjectName; } }

    public bool IsSortByDate { get { return _prefs.IsSortProjectsByDate; } }

    /// <summary>
    /// Any load in progress is cancelled first so it cannot finish against a list that is about to
    /// be reordered.
    /// </summary>
    public void OnSortStyleSelected(bool sortByDate)
    { 
      CancelLoading();
      _prefs.IsSortProjectsByDate = sortByDate;

      SortList();
      _view.ReloadTable();
    }

    public void OnRestoreSamplesClicked()
    {
      _platformSvc.FileSvc.CopySampleProjectsToUserDocumentsFolderNoThrow();
      UpdateProjectsList();
      _view.ReloadTable();
    }

    /// <summary>
    /// Removes the single row without rebuilding, so the remaining rows keep their order and
    /// indices shift down by one.
    /// </summary>
    public void DeleteRow(int row)
    {
      string projectName = Projects[row].ProjectName;
      _context.DeletePackage(projectName);
      Projects.RemoveAt(row);
    }

    /// <summary>
    /// Rows are read before anything is removed, so indices stay valid whatever order they come in;
    /// the list is rebuilt once at the end.
    /// </summary>
    public void DeleteRows(List<int> rows)
    {
      foreach(int row in rows)
      {
        string projectName = Projects[row].ProjectName;
        _context.DeletePackage(projectName);
      }
      UpdateProjectsList();
    }

    /// <summary>
    /// Cancellation is checked after LoadProject returns, so a cancelled load faults the task as
    /// cancelled even if loading finished.
    /// </summary>
    public Task LoadProjectAsync(CancellationToken ct, ProjectSummaryVM projectVM)
    {
      return Task.Factory.StartNew(() =>
        {
          _context.LoadProject(projectVM.ProjectName, ct);
          ct.ThrowIfCancellationRequested();
        });
    }

    public CancellationTokenSource CTS { get; set; }

    public void CancelLoading()
    {
      if(null != CTS) 
        CTS.Cancel();
    }


    /// <summary>
    /// The flag is set after showing, so the info appears only until the first successful display.
    /// </summary>
    internal void ShowFirstTimeInfo()
    {
      _view.ShowFirstTimeInfo();
      _prefs.IsFirstTimeInfoAlreadyShown = true;
    }

    internal void UpdateProjectsList()
    {
      // Generate our families, add the family member as an optimization, and wrap
      // up the view model
      Projects = 
        _context.GetAvailableProjectsMetaData()
        .Select(md => new ProjectSummaryVM(md, _context.ActiveProjectName, _platformSvc))
        .ToList();
      
      // And finally, sort the projects
      SortList();
    }

    private void SortList()
    {
      if(_prefs.IsSortProjectsByDate)
        Projects.Sort(CompareProjectsByDateThenName);
      else
        Projects.Sort(CompareProjectsByNameThenDate);
        
    }

    /// <summary>
    /// Newest first; equal dates fall back to ascending name.
    /// </summary>
    private static int CompareProjectsByDateThenName(ProjectSummaryVM lhs, ProjectSummaryVM rhs)
    {
      // L & R are swapped in first compare to get a descending date
      int res = rhs.SortDate.CompareTo(lhs.SortDate);
      if(res != 0) return res;

      res = lhs.ProjectName.CompareTo(rhs.ProjectName);
      return res;
    }

    /// <summary>
    /// Ascending name, then oldest first for equal names.
    /// </summary>
    private static int CompareProjectsByNameThenDate(ProjectSummaryVM lhs, ProjectSummaryVM rhs)
    {
      int res = lhs.ProjectName.CompareTo(rhs.ProjectName);
      if(res != 0) return res;

      res = lhs.SortDate.CompareTo(rhs.SortDate);
      return res;
    }

    //
    // <summary>
    // Support the situation where the app may launch with a project already selected.  This 
    // method allows the view controller to locate the index of that project.
    // </summary>
    //
    public int IndexOfProjectFromName(string projectName)
    {
      ProjectSummaryVM member = 
        Projects
          .Where(x => x.ProjectName == projectName)
          .FirstOrDefault();

      if(null == member)
        return -1;

      return Projects.IndexOf(member);
    }

    //
    // used for unit testing only
    //
    public void TestingResetFirstRunFlags()
    {
      _prefs.TestingResetFirstRunFlags();
    }
  }
}
