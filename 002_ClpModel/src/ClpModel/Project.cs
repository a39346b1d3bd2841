/*
 * A project's settings, three part lists, bill-of-materials lines and cutting diagrams, with
 * totals over them and the switch to automatic cut counting. The constructor keeps the list
 * objects from ProjectArgs rather than copying them, so later changes made through either side are
 * shared.
 */
using System.Collections.Generic;
using System.Linq;
using ClpCore;

namespace ClpModel
{
    public class Project
    {
        #region Constructors

        public Project(ProjectArgs args)
        {
            Settings = args.settings;
            MilledParts = args.partLists.milled;
            NonMilledParts = args.partLists.nonMilled;
            LaborParts = args.partLists.labor;
            BomLineItems = args.bomLineItems;
            Diagrams = args.diagrams;
            DiagramGroups = args.diagramGroups;
        }

        #endregion

        #region Properties

        public ProjectSettings Settings { get; private set; }

        public List<MilledPart> MilledParts { get; private set; }

        public List<NonMilledPart> NonMilledParts { get; private set; }

        public List<NonMilledPart> LaborParts { get; private set; }

        public List<Part> AllParts
        {
            get
            {
                // Built fresh on each read in milled, non-milled, labor order; adding to the
                // returned list does not change the project.
                var all = new List<Part>();

                foreach (var mp in MilledParts)
                {
                    all.Add(mp);
                }

                foreach (var mp in NonMilledParts)
                {
                    all.Add(mp);
                }

                foreach (var mp in LaborParts)
                {
                    all.Add(mp);
                }

                return all;
            }
        }

        public List<BomLineItem> BomLineItems { get; private set; }

        public List<DiagramStack> Diagrams { get; private set; }

        public List<DiagramGroup> DiagramGroups { get; private set; }

        #endregion

        #region Methods

        public uint GetTotalPartsCount()
        {
            return (uint) (MilledParts.Count + NonMilledParts.Count + LaborParts.Count);
        }

        public uint GetTotalDiagramsCount()
        {
            // Counts are summed as long before the cast to uint.
            return (uint)Diagrams.Sum(d => (long)d.Count);
        }

        public decimal GetTotalCost()
        {
            // An empty list sums to zero.
            return BomLineItems.Sum(li => li.TotalCost);
        }

        public void SetCutTrackingMethod(CutCountTrackingMethod method)
        {
            Settings.CutTrackingMethod = method;

            // Only Automatically recomputes counts; other methods keep the existing counts.
            // Resetting must come first, or the done counts would be added on top of stale ones.
            if (method == CutCountTrackingMethod.Automatically)
            {
                ResetSGDLCutCounts();
                SetAutomaticCutCounts();
            }
        }

        private void SetAutomaticCutCounts()
        {
            foreach (var stack in Diagrams)
            {
                if (stack.DoneCount == 0)
                {
                    continue;
                }

                // Each entry adds the stack's done count, so a reset part that appears once in
                // stacks done 2 and 3 times ends at 5.
                foreach (var p in stack.CurrentGeometry.Parts)
                {
                    p.Part.CutCount += stack.DoneCount;
                }
            }
        }

        private void ResetSGDLCutCounts()
        {
            foreach (var part in MilledParts)
            {
                // Rough lumber parts keep their counts; every other milled part drops to zero.
                if (part.Material.MatClass != ClpCore.Materials.MaterialClass.RoughLumber)
                {
                    part.CutCount = 0;
                }
            }
        }
        #endregion
    }
}
