/*
 * Declares the metadata store used by ProjectMetaDataAgent: a cache refreshed by UpdateCache and
 * read per project, plus delete and insert.
 */
using Clp.UserSettingService;
using ClpCore.Platform;

namespace ClpModel.Repos
{
    /// <summary>
    /// Valid is the status ProjectMetaDataAgent assigns when it builds a record.
    /// </summary>
    public enum MetaDataStatus
    {
        Valid
      , Modified
      , NotAvailable
    }

    public interface ProjectMetaDataRepo
    {
        void UpdateCache();
        ProjectMetaData GetMetaDataForProjectFromCache(string projectName);
        void DeleteMetaDataForProject(string projectName);
        void Insert(ProjectMetaData md);
    }
}
