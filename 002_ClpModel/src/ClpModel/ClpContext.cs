/*
 * Holds the currently loaded package and sends persistence work through IContextPersistenceAgent.
 * Loading replaces ActivePackage and raises ModelChanged. The list properties return new empty
 * lists when no package is loaded, while methods that go straight to ActivePackage.Project expect
 * a loaded package. Part, diagram and BOM line updates are forwarded for storage. Changing a
 * diagram's done count can also shift its parts' cut counts and notify IUserPrefs listeners.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Clp;
using ClpModel.Agents;
using ClpModel.Repos;
using ClpCore;

namespace ClpModel
{
    public class ClpContext : IClpContext
    {
        readonly IContextPersistenceAgent _contextAgent;
        readonly IUserPrefs _userPrefs;

        public ClpContext(IContextPersistenceAgent pkgAgent,
            IUserPrefs prefs)
        {
            _contextAgent = pkgAgent;
            _userPrefs = prefs;
        }

        public IEnumerable<ProjectMetaData> GetAvailableProjectsMetaData()
        {
            return _contextAgent.GetAvailableProjectsMetaData();
        }

        public Package ActivePackage { get; private set; }

        public bool IsPackageLoaded { get { return null != ActivePackage; } }

        public string ActiveProjectName { get {
            return IsPackageLoaded ? ActivePackage.FilenameWithoutPathOrExtension : string.Empty;
        } }

        public void LoadProject(string projectName, CancellationToken ct)
        {
            // ModelChanged fires only after ActivePackage is replaced, so handlers see the new
            // package.
            ActivePackage = _contextAgent.LoadPackage(projectName, ct);
            if (null == ModelChanged)
            {
            }
            else
            {
                ModelChanged();
            }
        }

        public string PrepareFileForOpenUrl(string filepathToOpen, Stream inStream)
        {
            return _contextAgent.PrepareFileForOpenUrl(filepathToOpen, inStream);
        }

        public void DeletePackage(string projectName)
        {
            _contextAgent.DeletePackage(projectName);
        }

        public event Action ModelChanged;

        public void UpdateCutCountTrackingMethod(CutCountTrackingMethod method)
        {
            // The project is changed in memory first; then the method and every milled part are
            // written through the agent.
            ActivePackage.Project.SetCutTrackingMethod(method);
            _contextAgent.UpdateCutCountTrackingMethod(method);
            _contextAgent.UpdateParts(ActivePackage.Project.MilledParts);
        }

        public void UpdatePart(Part part)
        {
            _contextAgent.UpdatePart(part);
        }

        public MilledPart FindMilledPartByOrdinal(uint selectedPartOrdinal)
        {
            // Gives null when no milled part has that ordinal.
            return ActivePackage.Project.MilledParts.Where(p => p.PartOrdinal == selectedPartOrdinal).FirstOrDefault();
        }

        public List<DiagramGroup> DiagramGroups
        {
            get { return IsPackageLoaded ? ActivePackage.Project.DiagramGroups : new List<DiagramGroup>(); }
        }

        public List<DiagramStack> AllDiagrams
        {
            get { return IsPackageLoaded ? ActivePackage.Project.Diagrams : new List<DiagramStack>(); }
        }       

        public DiagramGroup GetGroupForStack(DiagramStack stack)
        {
            // First throws if no group contains the stack.
            return DiagramGroups.Where(g => g.Diagrams.Contains(stack)).First();
        }

        public void UpdateDiagram(DiagramStack stack)
        {
            _contextAgent.UpdateDiagram(stack);
        }

        public void UpdateDiagramDoneCount(DiagramStack stack, uint doneCount)
        {
            // Cut counts follow done counts only under DoneAdjustsCutCount; otherwise only the
            // stack's done count changes.
            if (ActivePackage.Project.Settings.CutTrackingMethod == CutCountTrackingMethod.DoneAdjustsCutCount)
            {
                var partsSet = new SortedSet<Part>();
                bool done = doneCount > stack.DoneCount;
                // The size of the change is unsigned and its direction is in done. Going from 2 to
                // 5, done is true and diff is 3, so each part's cut count rises by 3. Going from 5
                // to 2, each count falls by 3. An equal count gives diff 0.
                uint diff = done ? doneCount - stack.DoneCount : stack.DoneCount - doneCount;
                foreach (var part in stack.CurrentGeometry.Parts)
                {
                    MilledPart milled = part.Part;
                    if (done)
                    {
                        milled.CutCount += diff;
                    }
                    else
                    {
                        milled.CutCount -= diff;
                    }
                    // A part drawn more than once is adjusted once per drawing, but the sorted set
                    // holds it once for the single UpdateParts call.
                    partsSet.Add(milled);
                }

                _contextAgent.UpdateParts(partsSet);
            }

            // The new count is stored only after the old one has been used to work out the
            // difference.
            stack.DoneCount = doneCount;
            _contextAgent.UpdateDiagram(stack);
            // The lists reload on this event, so it fires once the new done count is set.
            if (ActivePackage.Project.Settings.CutTrackingMethod == CutCountTrackingMethod.DoneAdjustsCutCount)
                _userPrefs.FireChangedEvent();
        }

        public void UpdateBomLineItem(BomLineItem lineItem)
        {
            _contextAgent.UpdateBomLineItem(lineItem);
        }

        public List<BomLineItem> BomLineItems
        {
            get { return IsPackageLoaded ? ActivePackage.Project.BomLineItems : new List<BomLineItem>(); }
        }
    }
}
