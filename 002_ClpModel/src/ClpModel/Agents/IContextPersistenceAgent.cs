/*
 * Declares the storage contract behind a project context: listing project metadata, loading or
 * deleting a package by project name, staging an incoming stream for opening, and writing back
 * changes to parts, diagrams, bill-of-materials lines and the cut-count tracking method.
 */
using System.Collections.Generic;
using System.Threading;
using System.IO;
using Clp.ListOptimizerService;
using ClpCore;
using ClpModel.Repos;

namespace ClpModel.Agents
{
    public interface IContextPersistenceAgent
    {
        IEnumerable<ProjectMetaData> GetAvailableProjectsMetaData();
        /// <summary>
        /// Accepts a CancellationToken so a caller can ask a long load to stop early.
        /// </summary>
        Package LoadPackage(string projectName, CancellationToken ct);
        string PrepareFileForOpenUrl(string filepathToOpen, Stream inStream);
        void DeletePackage(string projectName);
        void UpdatePart(Part part);
        void UpdateParts(IEnumerable<Part> parts);
        void UpdateDiagram(DiagramStack stack);
        void UpdateBomLineItem(BomLineItem lineItem);
        void UpdateCutCountTrackingMethod(CutCountTrackingMethod method);
    }
}
