/*
 * Assembles a domain Project from a deserialized package by filling a ProjectArgs in stages:
 * settings, then part lists split by style, then BOM lines, then diagram groups built from the
 * optimization targets. One IdentityTracker is shared by the part, BOM, group and diagram
 * conversions. Each group is registered in it under its target ID before DiagramConverter runs
 * with the milled parts. Groups left with no diagrams are then dropped, and the rest are sorted,
 * given alphabetic prefixes and flattened into the project's diagram list.
 */
using System.Collections.Generic;
using ClpCore.Dimensions;
using ClpModel;
using ClpCore.Exceptions;
using ClpCore.Utility;

namespace Clp.Repos.Xml
{
    internal class ProjectConverter
    {
        private IdentityTracker _idTracker; 
        private BomConverter _bomConverter;

        public ProjectConverter(IdentityTracker _idTracker)
        {
            this._idTracker = _idTracker;
            _bomConverter = new BomConverter(_idTracker);
        }

        internal Project BuildProject(FxPackage fxPkg, Clp.Materials.MaterialsDB materialsDB)
        {
            ProjectArgs args = new ProjectArgs();

            args.settings = fxPkg.ProjectSettings.ToDomainModel(fxPkg.Schema);
            args.partLists = BuildPartsLists(fxPkg);
            args.bomLineItems = _bomConverter.BuildBom(fxPkg, materialsDB);
            args.diagramGroups = CreateDiagramGroups(fxPkg);
            // diagrams:
            DiagramConverter conv = new DiagramConverter(_idTracker, args.partLists.milled);
            conv.BuildDiagrams(fxPkg);
            // Empty groups are removed before sorting so they never take up a prefix, since a
            // prefix is handed out for every group still in the list.
            RemoveEmptyGroups(args.diagramGroups);
            args.diagrams = new List<ClpModel.DiagramStack>();
            SortGroupsAndAssignPrefixes(args.diagramGroups, args.diagrams);

            Project p = new Project(args);
            return p;
        }

        private void RemoveEmptyGroups(List<DiagramGroup> groups)
        {
            // Empty groups are gathered first because removing items from a List while a foreach
            // is enumerating it throws InvalidOperationException.
            List<DiagramGroup> emptyGroups = new List<DiagramGroup>();
            foreach (var g in groups)
            {
                if (g.Diagrams.Count == 0) emptyGroups.Add(g);
            }

            foreach(var g in emptyGroups)
            {
                groups.Remove(g);
            }
        }

        internal List<DiagramGroup> CreateDiagramGroups(FxPackage fxPkg)
        {
            List<DiagramGroup> groups = new List<DiagramGroup>();
            foreach (OptTgt tgt in fxPkg.OptTargets)
            {
                Clp.Materials.MilledMaterial tgtMaterial = _idTracker.GetMilledMaterialWithID(tgt.MaterialID);
                DiagramGroup group = new DiagramGroup(tgtMaterial,
                    Dimension.FromEncodedInt(tgt.EncStockThick, true));
                groups.Add(group);
                _idTracker.Register(tgt.ID, group);
            }
            return groups;
        }

        private void SortGroupsAndAssignPrefixes(
            List<DiagramGroup> groups,
            List<ClpModel.DiagramStack> stacks)
        {
            // Sort uses DiagramGroup's default comparison, and prefixes follow that order: the
            // first group gets GetAlphaID(1), the second GetAlphaID(2), and so on.
            groups.Sort();
            int offset = 0;
            foreach (var group in groups)
            {
                offset++;
                group.SetPrefix(AlphaIDFormatter.GetAlphaID(offset));
                // Stacks are appended group by group, so the project's diagram list follows the
                // sorted group order.
                stacks.AddRange(group.Diagrams);
            }
        }

        internal PartLists BuildPartsLists(FxPackage fxPkg)
        {
            PartLists ret = new PartLists();
            foreach (Xml.Part part in fxPkg.Parts)
            {
                ClpCore.Parts.PartStyle domStyle = FxEnumConverter.ConvertPartStyle(part.PartType);
                switch(domStyle)
                {
                    case ClpCore.Parts.PartStyle.Milled:
                        ret.milled.Add(part.ToDomainModelMilled(_idTracker));
                        break;
                    case ClpCore.Parts.PartStyle.Labor:
                        ret.labor.Add(part.ToDomainModelLabor(_idTracker));
                        break;
                    default:
                        ret.nonMilled.Add(part.ToDomainModelOther(_idTracker));
                        break;
                }                    
            }
            return ret;
        }
    }
}
