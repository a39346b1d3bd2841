using ClpCore.Platform;

using ClpModel;

namespace ClpViewModel.ProjectChooser
{
  /// <summary>
  /// Abstract base class for any viewmodel which hosts the Project Chooser. 
  /// Make the project chooser accessible from any view currently in the
  /// stack.
  /// </summary>
  public abstract class ProjectChooserHost
  {
    private readonly IUserPrefs _prefs;
    private readonly IClpContext _context;
    private readonly PlatformSvcs _platformSvc;

    protected ProjectChooserHost(IUserPrefs prefs, IClpContext context, PlatformSvcs ps)
    {
      _prefs = prefs;
      _context = context;
      _platformSvc = ps;
    }

    public IUserPrefs UserPrefs { get { return _prefs; } }

    public IClpContext Context { get { return _context; } }

    public PlatformSvcs PlatformSvcs { get { return _platformSvc; } }

    /// <summary>
    /// Every call builds a new chooser, so no state is shared between chooser instances.
    /// </summary>
    public ProjectChooserVM GetProjectChooserVM()
    {
      // Generate a new ProjectChooserVM. As a result, the 
      // project chooser will NOT reflect any changes made after its
      // last instantiation.
      return new ProjectChooserVM(_prefs, _context, _platformSvc);
    }

  }
}
