/*
 * Stores project metadata in one SQLite database in the library directory and mirrors its rows in
 * a dictionary keyed by project name. The constructor opens the connection and creates the
 * ProjectMetaData table. UpdateCache must run before any lookup, insert or delete, because the
 * dictionary is null until then. Inserts and deletes change the table and the dictionary together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClpCore.Platform;
using SQLite;

namespace ClpModel.Repos
{
    public class SQLiteMetaDataRepository : ProjectMetaDataRepo
    {
        private const int CUR_VERSION = 0;
        private const string DB_NAME = "md1_metadata.db3";

        private readonly IFileSvc _fs;

        private SQLiteConnection _cn;
        /// <summary>
        /// Set only after the connection opens and the table exists. ResetConnection clears it, so
        /// callers can check IsConnectionValid before using the store.
        /// </summary>
        private bool _isConnectionValid;
        private Dictionary<string, ProjectMetaData> _cache;
        private bool _disposed;

        public SQLiteMetaDataRepository(IFileSvc fs)
        {
            _fs = fs;
            OpenConnection();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (_disposed) return;
            
            ResetConnection();

            _disposed = true;
        }

        ~SQLiteMetaDataRepository()
        {
            Dispose(false);
        }

        public void ResetConnection()
        {
            if (_cn != null)
            {
                // Any error while closing is ignored, so the reference is still cleared and the
                // flag still reset.
                try { _cn.Dispose(); }
                catch { }
                _cn = null;
            }
            _isConnectionValid = false;
        }

        public void OpenConnection()
        {
            try
            {
                // Checked before the connection is made, because opening creates the file and
                // every start would otherwise look like a later one.
                IsFirstUse = !_fs.FileExists(GetDatabasePath());

                // Ticks keep LoadDate exact, so it still equals the file's creation time when read back.
                _cn = new SQLiteConnection(GetDatabasePath(), true);
                // CreateTable leaves an existing table in place, so this runs safely on every
                // open.
                _cn.CreateTable<ProjectMetaData>();

                _isConnectionValid = true;
            }
            catch (Exception)
            {
            }
        }

        private string GetDatabasePath()
        {
            return _fs.CombinePath(_fs.LibraryDirectory, DB_NAME);
        }

        public bool IsConnectionValid()
        {
            return _isConnectionValid;
        }

        public bool IsFirstUse { get; private set; }
        
        public int CurrentDbId { get; private set; }

        public void UpdateCache()
        {
            _cache = new Dictionary<string, ProjectMetaData>();

            var theMetaDataCache = from md in _cn.Table<ProjectMetaData>() select md;
            foreach (var md in theMetaDataCache)
            {
                // The whole cache is rebuilt here, and rows sharing a ProjectName collapse to the
                // last one read.
                _cache[md.ProjectName] = md;
            }
        }

        public ProjectMetaData GetMetaDataForProjectFromCache(string projectName)
        {
            ProjectMetaData md = null;
            // Only a hit is marked Valid, and a miss returns null. The status is set on the cached
            // object itself, so every holder of that object sees the change.
            if (_cache.TryGetValue(projectName, out md))
            {
                md.Status = MetaDataStatus.Valid;
            }
            return md;
        }

        /// <summary>
        /// The database row and the cached entry are both removed.
        /// </summary>
        public void DeleteMetaDataForProject(string projectName)
        {
            string sql = "delete from ProjectMetaData where ProjectName = ?";
            _cn.Execute(sql, projectName);
            _cache.Remove(projectName);
        }

        public void Insert(ProjectMetaData md)
        {
            // The cached entry overwrites any earlier object stored under the same ProjectName.
            _cache[md.ProjectName] = md;
            _cn.Insert(md);
        }
    }
}
