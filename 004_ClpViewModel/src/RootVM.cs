using ClpModel;
using ClpModel.Helpers;
using ClpViewModel.Bom;
using ClpViewModel.Diagrams;
using ClpViewModel.Parts;
using ClpViewModel.ProjectChooser;

namespace ClpViewModel
{
    public interface IRootView
    {
        void ShowProjectChooser(string filepath);
    }

	/// <summary>
	/// Owns the parts, diagrams and BOM view models for the app's lifetime; each is built once in
	/// the constructor with the same prefs, context and platform services.
	/// </summary>
	public class RootVM
	{
        private readonly IStartupHelper _startupHelper;
        private readonly IUserPrefs _prefs;
        private readonly IClpContext _context;
        private readonly ClpCore.Platform.PlatformSvcs _platformSvc;
        /// <summary>
        /// Set by SetView after construction; RootTabsDidAppear dereferences it, so SetView must be
        /// called before the tabs appear.
        /// </summary>
        private IRootView _view;
        private readonly PartsRootVM _partsVM;
        private readonly DiagramsRootVM _diagramsVM;
        private readonly BomRootVM _bomRootVM;

	    public RootVM(IStartupHelper startupHelper, IUserPrefs prefs, IClpContext context,
            ClpCore.Platform.PlatformSvcs ps)
		{
		    _startupHelper = startupHelper;
            _prefs = prefs;
            _context = context;
            _platformSvc = ps;
            _partsVM = new PartsRootVM(_prefs, _context, _platformSvc);
            _diagramsVM = new DiagramsRootVM(_prefs, _context, _platformSvc);
		    _bomRootVM = new BomRootVM(_prefs, _context, _platformSvc);
		}

        public void OnStartup()
        {
            _startupHelper.OnStartup();
        }

        public void SetView(IRootView view)
        {
            _view = view;
        }

        // View should set this to prevent the chooser from popping
        // up twice when launching to open a file.
	    public bool HandlingFileOpenOnLaunch { get; set; }

	    /// <summary>
	    /// Shows the chooser with no file path only on the launch appearance, and only when the
	    /// view is not already opening a file from launch.
	    /// </summary>
	    public void RootTabsDidAppear(bool startup)
	    {
            // Startup is a flag to indicate that this is the first time we've
            // shown the root tabs in terms of app startup, not in terms of how
            // many times the user has seen them in a session.  Eg the user may
            // background the app for a week and then come back and see them
            // again, but they would only be during the "app launch root tab
            // screen appear" the first time.

            if (startup && !HandlingFileOpenOnLaunch)
                _view.ShowProjectChooser(null);
	    }

        /// <summary>
        /// Returns a new chooser view model on every call; no instance is cached.
        /// </summary>
        public ProjectChooserVM GetProjectChooserVM()
        {
            return new ProjectChooserVM(_prefs, _context, _platformSvc);
        }

        public PartsRootVM PartsRootVM { get { return _partsVM; } }
        public DiagramsRootVM DiagramsRootVM { get { return _diagramsVM; } }
        public BomRootVM BomRootVM { get { return _bomRootVM; } }
        public IClpContext Context { get { return _context; } }
    }
}
