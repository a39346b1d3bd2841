/*
 * Keeps per-project state in PresentationStateRepository in step with a loaded Package. On load,
 * the repository is selected by the package's file name without path or extension. On first use it
 * is then seeded from the project. Otherwise its stored version is migrated and the stored values
 * are copied back into the project. Later Update calls write single parts, diagrams, BOM lines or
 * the cut-tracking method through to the repository, and both deletion and external modification
 * drop the project's stored state.
 */
using System;
using ClpCore;
using ClpModel.Repos;

namespace ClpModel.Agents
{
    public class PresentationStateAgent
    {
        readonly PresentationStateRepository _stateRepo;

        public PresentationStateAgent(PresentationStateRepository repo)
        {
            if (repo == null)
            {
                // A null repository is rejected here, so no other member checks it.
                throw new ArgumentNullException("repo");
            }

            _stateRepo = repo;
        }

        public virtual void OnPackageLoaded(Package pkg)
        {
            if (pkg == null)
            {
                throw new ArgumentNullException("pkg");
            }

            // Selection comes before IsFirstUse and the version checks are read, so those checks
            // apply to this package's name.
            _stateRepo.SelectProject(pkg.FilenameWithoutPathOrExtension);

            if (_stateRepo.IsFirstUse)
            {
                // A fresh repository is filled from the project's own values, so nothing is read
                // back into the project.
                InitializeRepo(pkg.Project);
            }
            else
            {
                // Migration runs before the query step, so stored data is in the current version
                // when it is copied into the project.
                MigrateRepoVersion(pkg.Project);
                SetProjectStateFromRepo(pkg.Project);
            }
        }

        void InitializeRepo(Project project)
        {
            _stateRepo.InsertDiagrams(project.Diagrams);
            _stateRepo.InsertParts(project.AllParts);
            _stateRepo.InsertBomLineItems(project.BomLineItems);
            _stateRepo.UpdateCutTrackMethod(project.Settings.CutTrackingMethod);
        }

        void MigrateRepoVersion(Project project)
        {
            if (_stateRepo.IsCurrent)
            {
                return;
            }

            int version = _stateRepo.VersionLoaded;
            // Version 0 has its diagram entries reset from the project, and version 1 has diagram
            // checked values turned into done counts. Any other non-current version is only marked
            // current.
            if (version == 0)
            {
                _stateRepo.ResetDiagrams(project.Diagrams);
            }
            else if (version == 1)
            {
                _stateRepo.MigrateDiagramCheckedToDoneCount(project.Diagrams);
            }
            _stateRepo.SetCurrent();
        }

        void SetProjectStateFromRepo(Project project)
        {
            _stateRepo.QueryParts(project.AllParts);
            _stateRepo.QueryDiagrams(project.Diagrams);
            _stateRepo.QueryBomLineItems(project.BomLineItems);
            // The stored method replaces whatever method the loaded package settings held.
            project.Settings.CutTrackingMethod = _stateRepo.CutTrackingMethod;
        }

        public virtual bool IsFirstLoadActivePackage()
        {
            return _stateRepo.IsFirstUse;
        }

        public void OnProjectModifiedExternally(string projectName)
        {
            // External modification discards stored state exactly as deletion does.
            _stateRepo.DeleteRepositoryForProject(projectName);
        }

        public void OnDeletePackage(string projectName)
        {
            _stateRepo.DeleteRepositoryForProject(projectName);
        }

        internal void ResetForTesting()
        {
            _stateRepo.DeleteAllRepositoriesForTesting();
        }

        internal void UpdatePart(Part part)
        {
            _stateRepo.UpdatePart(part);
        }

        internal void UpdateParts(System.Collections.Generic.IEnumerable<Part> parts)
        {
            _stateRepo.UpdateParts(parts);
        }

        internal void UpdateDiagram(DiagramStack stack)
        {
            _stateRepo.UpdateDiagram(stack);
        }

        internal void UpdateBomLineItem(BomLineItem lineItem)
        {
            _stateRepo.UpdateBomLineItem(lineItem);
        }

        public void UpdateCutCountTrackingMethod(CutCountTrackingMethod method)
        {
            _stateRepo.UpdateCutTrackMethod(method);
        }
    }
}
