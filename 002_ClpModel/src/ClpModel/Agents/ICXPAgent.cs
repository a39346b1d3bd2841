/*
 * Finds, loads, imports and deletes .icxp package files in the user documents directory, doing all
 * file work through IFileSvc and all package reading through ICXPRepository. A file enters that
 * directory in one of two ways: an existing file is moved there, or the content of a supplied
 * stream is copied there. In both cases the target name is passed through
 * BDFileUtility.MakeUniqueName first. Import and delete failures are caught and reported as an
 * empty path or false rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ClpModel.Repos;
using ClpCore.Platform;
using ClpCore.Utility;

namespace ClpModel.Agents
{
    public class ICXPAgent
    {
        public const string SearchPattern = "*.icxp";

        readonly IFileSvc _fs;
        readonly ICXPRepository _repo;

        public ICXPAgent(IFileSvc fs, ICXPRepository repo)
        {
            _fs = fs;
            _repo = repo;
        }

        public IEnumerable<string> GetAvailPackageNamesWithPaths()
        {
            return _fs.EnumerateFiles(_fs.UserDocumentsDirectory, SearchPattern);
        }

        public Package LoadPackage(string projectName, CancellationToken ct)
        {
            // The project name becomes a full path through ProjectRepoUtility before the
            // repository reads it, and DeleteProject builds its path the same way.
            return _repo.LoadPackage(ProjectRepoUtility.GetFullPackageFilenameAndPath(_fs, projectName), ct);
        }

        public string PrepareFileForOpenUrl(string filepathToOpen, Stream inStream)
        {
            // A null stream means the path names an existing file to move; otherwise the stream
            // holds the content and the path supplies only the file name.
            return (inStream == null) ? InternalPrepareFileForOpenUrl(filepathToOpen) : InternalPrepareFileForOpenUrl(filepathToOpen, inStream);
        }

        string InternalPrepareFileForOpenUrl(string filepathToOpen)
        {
            string docPath = _fs.UserDocumentsDirectory;

            string oldDir = _fs.PathGetDirectoryName(filepathToOpen);
            // The directory strings are compared exactly, and a file already in the documents
            // directory is returned as is, with no move or rename.
            if (oldDir == docPath)
            {
                return filepathToOpen; // already there
            }

            string newPath = _fs.CombinePath(docPath, _fs.GetFileName(filepathToOpen));
            newPath = BDFileUtility.MakeUniqueName(_fs, newPath);

            try
            {
                _fs.PlatformMoveFile(filepathToOpen, newPath);
            }
            catch (Exception)
            {
                // An empty string means the move failed, and the cleanup of the old directory
                // below is then skipped.
                return string.Empty;
            }

            try
            {
                // Cleanup runs only after a successful move, and a cleanup failure still returns
                // the new path.
                _fs.PlatformCleanupAfterMoveFile(oldDir);
            }
            catch (Exception)
            {
                ; // don't care
            }

            return newPath;
        }

        string InternalPrepareFileForOpenUrl(string filepathToOpen, Stream inStream)
        {
            // filepathToOpen is only the filename... inStream is the file content
            if (filepathToOpen == string.Empty)
            {
                // An empty name falls back to a fixed default file name, which is then made unique
                // like any other name.
                filepathToOpen = "New Project.icxp";
            }

            string newPath = _fs.CombinePath(_fs.UserDocumentsDirectory, _fs.GetFileName(filepathToOpen));
            newPath = BDFileUtility.MakeUniqueName(_fs, newPath);
            try
            {
                _fs.StreamCopy(inStream, newPath);
            }
            catch (Exception)
            {
                // A failed copy yields an empty string, the same failure signal as the move path.
                return string.Empty;
            }

            return newPath;
        }

        /// <summary>
        /// A delete error does not bubble up; false tells the caller that the file is still there.
        /// </summary>
        internal bool DeleteProject(string projectName)
        {
            try
            {
                _fs.FileDelete(ProjectRepoUtility.GetFullPackageFilenameAndPath(_fs, projectName));
            }
            catch (Exception) // do not let exceptions bubble up
            {
                return false;
            }
            return true;
        }
    }
}
