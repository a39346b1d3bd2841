/*
 * Declares per-project storage of user progress: diagram done counts and styles, part checks and
 * cut counts, and bill-of-materials checks. It also stores the database version and the
 * cut-tracking method. Only SelectProject and DeleteRepositoryForProject take a project name, and
 * the other members take none. The Query methods take the caller's list rather than returning a
 * new one.
 */
using System.Collections.Generic;
using ClpCore;
using ClpModel.Repos;

namespace ClpModel
{
    public interface PresentationStateRepository
    {
        void SelectProject(string name);

        bool IsFirstUse { get; }

        int VersionLoaded { get; }
        bool IsCurrent { get; }
        void SetCurrent();

        void UpdateCutTrackMethod(CutCountTrackingMethod method);

        CutCountTrackingMethod CutTrackingMethod { get; }

        void DeleteAllRepositoriesForTesting();

        void DeleteRepositoryForProject(string name);
        
        void InsertDiagrams(List<DiagramStack> diagrams);
        void QueryDiagrams(List<DiagramStack> diagrams);
        void UpdateDiagram(DiagramStack diagram);
        void ResetDiagrams(List<DiagramStack> diagrams);
        /// <summary>
        /// Named for moving stored Checked flags into done counts; DiagramState keeps both columns.
        /// </summary>
        void MigrateDiagramCheckedToDoneCount(List<DiagramStack> diagrams);

        void InsertParts(List<Part> parts);
        void QueryParts(List<Part> parts);
        void UpdatePart(Part part);
        void UpdateParts(IEnumerable<Part> parts);

        void InsertBomLineItems(List<BomLineItem> items);
        void QueryBomLineItems(List<BomLineItem> items);
        void UpdateBomLineItem(BomLineItem item);

    }
}
