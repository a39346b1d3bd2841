/*
 * Coordinates package files, per-project presentation state and cached project metadata, so that
 * listing, loading and deleting projects keep all three in step. Listing refreshes the metadata
 * cache, then maps each package path to a metadata record and flags packages whose creation time
 * no longer matches the cached load date. Loading reads the package, tells the state agent, and
 * creates a metadata record only on a first load, checking for cancellation between steps. The
 * update methods pass straight to the presentation state agent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ClpCore;
using ClpCore.Platform;
using ClpModel.Repos;

namespace ClpModel.Agents
{
    public class ContextPersistenceAgent : IContextPersistenceAgent
    {
        #region Fields and Properties

        private readonly IFileSvc _fs;
        private readonly ICXPAgent _icxpAgent;
        private readonly PresentationStateAgent _stateAgent;
        private readonly ProjectMetaDataAgent _metaDataAgent;

        #endregion

        public ContextPersistenceAgent(
            IFileSvc fs,
            ProjectMetaDataAgent metaDataAgent, 
            ICXPAgent icxpAgent, 
            PresentationStateAgent stateAgent)
        {
            _fs = fs;
            _metaDataAgent = metaDataAgent;
            _icxpAgent = icxpAgent;
            _stateAgent = stateAgent;
        }
        
        public IEnumerable<ProjectMetaData> GetAvailableProjectsMetaData()
        {
            _metaDataAgent.UpdateCache();
            // Select is deferred, so the per-path sync and its change notifications run when the
            // result is enumerated, after the cache refresh above, and again on every later
            // enumeration.
            return _icxpAgent.GetAvailPackageNamesWithPaths().Select(f => SynchAndGetMetaDataForPackage(f));
        }

        private ProjectMetaData SynchAndGetMetaDataForPackage(string path)
        {
            var fstamp = _fs.GetCreationTime(path);
            var shortName = _fs.GetFileNameWithoutExtension(path);
            var mdata = _metaDataAgent.GetMetaDataFromCache(shortName);
            // A missing cache entry yields a NotAvailable record. A creation time that differs
            // from the cached LoadDate notifies both agents and yields a Modified record.
            if (mdata == null)
            {
                mdata = new ProjectMetaData(shortName, fstamp, MetaDataStatus.NotAvailable);
            }
            else if (mdata.LoadDate != fstamp)
            {
                _stateAgent.OnProjectModifiedExternally(shortName);
                _metaDataAgent.OnProjectModifiedExternally(shortName);
                mdata = new ProjectMetaData(shortName, fstamp, MetaDataStatus.Modified);
            }

            return mdata;
        }

        public Package LoadPackage(string projectName, CancellationToken ct)
        {
            var pkg = _icxpAgent.LoadPackage(projectName,ct);
            // A cancellation after the read throws before state or metadata are touched. A
            // cancellation after the sync leaves them updated but throws instead of returning the
            // package.
            ct.ThrowIfCancellationRequested();
            SyncPresentationStateAndMetaDataOnLoad(pkg, ct);
            ct.ThrowIfCancellationRequested();
            return pkg;
        }

        public string PrepareFileForOpenUrl(string filepathToOpen, System.IO.Stream inStream)
        {
            return _icxpAgent.PrepareFileForOpenUrl(filepathToOpen, inStream);
        }

        private void SyncPresentationStateAndMetaDataOnLoad(Package pkg, CancellationToken ct)
        {
            if (pkg == null) { throw new ArgumentNullException("pkg"); }
            _stateAgent.OnPackageLoaded(pkg);
            ct.ThrowIfCancellationRequested();
            // Runs only after the state agent has registered the package, so a cancellation
            // between the two steps leaves state updated without a metadata record.
            if (_stateAgent.IsFirstLoadActivePackage())
            {
                _metaDataAgent.CreateRecord(pkg);
            }
        }

        public void DeletePackage(string projectName)
        {
            // The file is deleted before state and metadata are cleared; a file that stays keeps them.
            if (!_icxpAgent.DeleteProject(projectName))
                return;
            _stateAgent.OnDeletePackage(projectName);
            _metaDataAgent.OnDeletePackage(projectName);
        }

        public void UpdateMetaDataCache()
        {
            _metaDataAgent.UpdateCache();
        }

        public void ResetForTesting()
        {

        }

        #region Update Methods

        public void UpdateCutCountTrackingMethod(CutCountTrackingMethod method)
        {
            _stateAgent.UpdateCutCountTrackingMethod(method);
        }

        public void UpdatePart(Part part)
        {
            _stateAgent.UpdatePart(part);
        }

        public void UpdateParts(IEnumerable<Part> parts)
        {
            _stateAgent.UpdateParts(parts);
        }

        public void UpdateDiagram(DiagramStack stack)
        {
            _stateAgent.UpdateDiagram(stack);
        }

        public void UpdateBomLineItem(BomLineItem lineItem)
        {
            _stateAgent.UpdateBomLineItem(lineItem);
        }

        #endregion
    }
}
