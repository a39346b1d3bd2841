/*
 * Keeps file naming and bulk deletion for project storage in one place. Packages are .icxp files
 * in the user documents directory, named after the project, and databases are .db3 files in the
 * library directory.
 */
using ClpCore.Formatting;
using ClpModel.Agents;
using ClpCore.Platform;

namespace ClpModel.Repos
{
    public static class ProjectRepoUtility
    {
        public const string DbSearchPattern = "*.db3";
        public const string IcxpFileExtension = ".icxp";
        public const string IcxpSearchPattern = "*.icxp";

        public static string GetFullPackageFilenameAndPath(IFileSvc fs, string projectName)
        {
            // For project "Shelf" this gives Shelf.icxp, which the file service joins to the user
            // documents directory.
            var filename = $"{projectName}{IcxpFileExtension}";
            var full = fs.CombinePath(fs.UserDocumentsDirectory, filename);
            return full;
        }

        /// <summary>
        /// Deletes every .icxp file in user documents, not just one project's package; exceptions
        /// from the file service are not caught here.
        /// </summary>
        public static void DeleteAllProjectFiles(IFileSvc fs)
        {
            var enumerateFiles = fs.EnumerateFiles(fs.UserDocumentsDirectory, IcxpSearchPattern);
            foreach (var icxpFileName in enumerateFiles)
            {
                fs.FileDelete(icxpFileName);
            }
        }

        /// <summary>
        /// Nothing is caught, so a failure partway leaves the remaining .db3 files in place and
        /// passes the exception to the caller.
        /// </summary>
        public static void DeleteAllDatabaseFilesThrows(IFileSvc fs)
        {
            var enumerateFiles = fs.EnumerateFiles(fs.LibraryDirectory, DbSearchPattern);
            foreach (var file in enumerateFiles)
            {
                fs.FileDelete(file);
            }
        }
    }
}
