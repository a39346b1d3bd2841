/*
 * Keeps per-project progress in one SQLite file per project, plus a single version row: diagram
 * styles and done counts, part check and cut counts, and line-item checks. SelectProject must run
 * first. It closes any earlier connection, opens the project's file, creates the tables, and loads
 * or seeds the version row that VersionLoaded, IsCurrent and CutTrackingMethod read. Rows are tied
 * to in-memory objects by position. Insert methods write one row per item and copy each new Id
 * into DbId, Query methods copy rows back in table order, and Update methods write one object by
 * its key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClpCore;
using ClpCore.Platform;
using SQLite;

namespace ClpModel.Repos
{
    /// <summary>
    /// Note: This class does not save any user-specified project strings to SQLite... because of
    /// https://code.google.com/p/sqlite-net/issues/detail?id=118
    /// </summary>
    public class SQLiteStateRepository : PresentationStateRepository
    {
        private readonly IFileSvc _fs;

        private SQLiteConnection _cn;

        private string _folder;

        /// <summary>
        /// This version is written to new databases and compared by IsCurrent. Older files report 0
        /// or 1 through VersionLoaded until SetCurrent stores this value.
        /// </summary>
        private readonly int CurrentVersion = 2;
        private DbVersion _projectSettings;
        private bool _disposed;

        public SQLiteStateRepository(IFileSvc fs)
        {
            _fs = fs;
            _folder = fs.LibraryDirectory;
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

        ~SQLiteStateRepository()
        {
            Dispose(false);
        }

        public void ResetConnection()
        {
            if (_cn != null)
            {
                try { _cn.Dispose(); }
                catch { }
                _cn = null;
            }
        }

        public int VersionLoaded
        {
            // This throws NullReferenceException if no project database has been opened, since
            // _projectSettings is only set in InitTables.
            get { return _projectSettings.Version; }
        }

        public bool IsCurrent
        {
            get { return CurrentVersion == _projectSettings.Version; }
        }

        public void SelectProject(string name)
        {
            ResetConnection();
            // The connection is closed before the name check, so a null or empty name leaves no
            // project open.
            if (String.IsNullOrEmpty(name)) return;

            var databasePath = GetDatabasePath(name);

            try
            {
                // Checked before the connection is made, because opening creates the file.
                IsFirstUse = !_fs.FileExists(databasePath);

                // The second argument stores DateTime values as text here, not as ticks as the
                // metadata store does.
                _cn = new SQLiteConnection(databasePath, false);
                InitTables();
            }
            catch (Exception)
            {
            }
        }

        public bool IsFirstUse { get; private set; }

        private string GetDatabasePath(string projectName)
        {
            // For project "Desk" this gives "v1_Desk.db3" in the library folder, and the name is
            // used unescaped.
            var databaseName = string.Format("v1_{0}.db3", projectName);
            //Adjust the database number if the DBs schemas change between versions

            return _fs.CombinePath(_folder, databaseName);
        }

        public void DeleteAllRepositoriesForTesting()
        {
            // Every file in the library folder is deleted, not only project databases.
            foreach (var fileName in _fs.EnumerateFiles(_folder))
            {
                _fs.FileDelete(fileName);
            }
        }

        public void DeleteRepositoryForProject(string name)
        {
            try
            {
                _fs.FileDelete(GetDatabasePath(name));
            }
            catch (IOException)
            {
                //If no db file existed, nothing to do
            }
        }

        private void InitTables()
        {
            _cn.CreateTable<DbVersion>();
            _cn.CreateTable<DiagramState>();
            _cn.CreateTable<PartState>();
            _cn.CreateTable<BomLineItemState>();

            // A new file gets the version row with Id 1 at CurrentVersion, so it needs no
            // migration.
            if (IsFirstUse)
            {
                _projectSettings = new DbVersion { Id = 1, Version = CurrentVersion };
                _cn.Insert(_projectSettings);
            }
            else
            {
                // If row 1 is missing, a fresh DbVersion is used in its place. One that reports
                // version 0 is then saved as row 1 at version 0.
                _projectSettings = _cn.Table<DbVersion>().Where(v => v.Id == 1).FirstOrDefault();
                if (_projectSettings == null) _projectSettings = new DbVersion();

                if (_projectSettings.Version == 0)
                {
                    _projectSettings.Id = 1;
                    _projectSettings.Version = 0;
                    _cn.Insert(_projectSettings);
                }
                else if (_projectSettings.Version == 1)
                {
                    // Version 1 databases get the tracking method set to CurrentInch and saved.
                    // The stored version stays 1 until SetCurrent runs.
                    UpdateCutTrackMethod(CutCountTrackingMethod.CurrentInch);
                }
            }
        }

        public void SetCurrent()
        {
            // Once this is stored, IsCurrent becomes true and the next SelectProject skips the
            // version-1 branch.
            _projectSettings.Version = CurrentVersion;
            _cn.Update(_projectSettings);
        }

        public CutCountTrackingMethod CutTrackingMethod
        {
            get { return _projectSettings.CutTrackMethod; }
        }

        public void UpdateCutTrackMethod(CutCountTrackingMethod method)
        {
            _projectSettings.CutTrackMethod = method;
            _cn.Update(_projectSettings);
        }

        public void InsertDiagrams(List<DiagramStack> diagrams)
        {
            var states = diagrams.Select(d => new DiagramState {SelectedStyle = d.CurrentStyle, DoneCount = d.DoneCount}).ToList();
            _cn.InsertAll(states, runInTransaction: true); //Will set state.Id for each item

            // Rows and items pair by index, so afterwards each item's DbId names its row for later
            // updates.
            for (var i = 0; i < states.Count; i++)
            {
                diagrams[i].DbId = states[i].Id;
            }
        }

        public void ResetDiagrams(List<DiagramStack> diagrams)
        {
            // Dropping and recreating the table discards all old rows before the list is inserted
            // again with new Ids.
            _cn.DropTable<DiagramState>();
            _cn.CreateTable<DiagramState>();
            InsertDiagrams(diagrams);
        }

        public void QueryDiagrams(List<DiagramStack> diagrams)
        {
            var states = _cn.Table<DiagramState>().Select(s => s).ToList();
            // The list must hold at least as many items as the table has rows, in insertion order.
            // Otherwise indexing throws or an item receives another item's values.
            for (var i = 0; i < states.Count; i++)
            {
                diagrams[i].DbId = states[i].Id;
                diagrams[i].CurrentStyle = states[i].SelectedStyle;
                diagrams[i].DoneCount = states[i].DoneCount;
            }
        }

        public void MigrateDiagramCheckedToDoneCount(List<DiagramStack> diagrams)
        {
            var states = _cn.Table<DiagramState>().Select(s => s).ToList();
            for (var i = 0; i < states.Count; i++)
            {
                var state = states[i];
                // Only checked rows change: DoneCount becomes the diagram's full Count. For
                // example, a checked diagram with Count 4 is saved with DoneCount 4.
                if (!state.Checked) continue;
                state.DoneCount = diagrams[i].Count;
                _cn.Update(state);
            }
        }

        public void UpdateDiagram(DiagramStack diagram)
        {
            var state = new DiagramState(diagram);
            // sqlite-net's Update finds the row by primary key, so the state built here must carry
            // the diagram's row Id.
            _cn.Update(state);
        }

        public void InsertParts(List<Part> parts)
        {
            var states = parts.Select(p => new PartState {Checked = p.Checked, CutCount = p.CutCount}).ToList();
            _cn.InsertAll(states, runInTransaction: true); //Will set state.Id for each item

            for (var i = 0; i < states.Count; i++)
            {
                parts[i].DbId = states[i].Id;
            }
        }

        public void QueryParts(List<Part> parts)
        {
            var states = _cn.Table<PartState>().Select(s => s).ToList();
            for (var i = 0; i < states.Count; i++)
            {
                parts[i].DbId = states[i].Id;
                parts[i].Checked = states[i].Checked;
                parts[i].CutCount = states[i].CutCount;
            }
        }

        public void UpdatePart(Part part)
        {
            var state = new PartState(part);
            _cn.Update(state);
        }

        public void UpdateParts(IEnumerable<Part> parts)
        {
            var states = parts.Select(p => new PartState(p)).ToList();
            // All part updates run in one transaction, so either every row is written or none is.
            _cn.UpdateAll(states, runInTransaction: true);
        }

        public void InsertBomLineItems(List<BomLineItem> items)
        {
            var states = items.Select(it => new BomLineItemState { Checked = it.Checked }).ToList();
            _cn.InsertAll(states, runInTransaction: true); //Will set state.Id for each item

            for (var i = 0; i < states.Count; i++)
            {
                items[i].DbId = states[i].Id;
            }
        }

        public void QueryBomLineItems(List<BomLineItem> items)
        {
            var states = _cn.Table<BomLineItemState>().Select(s => s).ToList();
            for (var i = 0; i < states.Count; i++)
            {
                items[i].DbId = states[i].Id;
                items[i].Checked = states[i].Checked;
            }
        }

        public void UpdateBomLineItem(BomLineItem item)
        {
            var state = new BomLineItemState(item);
            _cn.Update(state);
        }
    }
}
