/*
 * Runs one-time startup work: when the injected preferences report a first run, the file service
 * is asked to copy sample projects into the user's documents folder.
 */
using ClpCore.Platform;

namespace ClpModel.Helpers
{
    public class StartupHelper : IStartupHelper
    {
        private readonly IUserPrefs _userPrefs;
        private IFileSvc _fs;

        public StartupHelper(IUserPrefs prefs, IFileSvc fs)
        {
            _userPrefs = prefs;
            _fs = fs;
        }

        public void OnStartup()
        {
            if (_userPrefs.IsFirstRun)
            {
                _fs.CopySampleProjectsToUserDocumentsFolderNoThrow();
            }           
        }
    }
}
