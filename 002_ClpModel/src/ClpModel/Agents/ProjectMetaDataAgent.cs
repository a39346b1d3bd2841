/*
 * Keeps a per-project metadata record (name, package file creation time, parts count, diagram
 * count and total cost) in step with project packages. Storage is handed to a ProjectMetaDataRepo,
 * and file timestamps come from an IFileSvc. Creating a record replaces any earlier one for the
 * same project, and deleting a package or detecting an outside change removes the record. Cache
 * refreshes and lookups pass straight through to the repository.
 */
using System;
using ClpCore;
using ClpCore.Platform;
using ClpModel.Repos;

namespace ClpModel.Agents
{
    public class ProjectMetaDataAgent
    {
        private readonly ProjectMetaDataRepo _repo;
        private readonly IFileSvc _fs;

        public ProjectMetaDataAgent(ProjectMetaDataRepo repo, IFileSvc fs)
        {
            // Only repo is null-checked; fs is stored as given and is first used in CreateRecord.
            if(repo == null) throw new ArgumentNullException("repo");
            _repo = repo;
            _fs = fs;
        }

        public virtual void CreateRecord(Package pkg)
        {
            // The timestamp is read from the package's .icxp path in the user documents directory,
            // built from the package's bare filename.
            var md = new ProjectMetaData(pkg.FilenameWithoutPathOrExtension,
                _fs.GetCreationTime(ProjectRepoUtility.GetFullPackageFilenameAndPath(_fs, pkg.FilenameWithoutPathOrExtension)),
                MetaDataStatus.Valid);

            md.PartsCount = (uint) pkg.Project.MilledParts.Count;
            md.DiagramsCount = pkg.Project.GetTotalDiagramsCount();
            md.TotalCost = pkg.Project.GetTotalCost();
            // Deleting before inserting keeps at most one record per project name when a record is
            // rebuilt.
            _repo.DeleteMetaDataForProject(md.ProjectName);
            _repo.Insert(md);
        }

        // meta data needs to be kept in sync with package even in the event of a deleted unloaded app
        // This function deletes the metadata.
        public void OnDeletePackage(string projectName)
        {
            _repo.DeleteMetaDataForProject(projectName);
        }

        internal void UpdateCache()
        {
            _repo.UpdateCache();
        }
        internal ProjectMetaData GetMetaDataFromCache(string projectName)
        {
            return _repo.GetMetaDataForProjectFromCache(projectName);
        }

        /// <summary>
        /// Drops the record so that stale counts and cost are not read back from the repository.
        /// </summary>
        internal void OnProjectModifiedExternally(string projectName)
        {
            _repo.DeleteMetaDataForProject(projectName);
        }
    }
}
