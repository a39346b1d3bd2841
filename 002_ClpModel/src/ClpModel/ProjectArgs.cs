/*
 * Bundles a project's settings, part lists, bill-of-materials lines, diagrams and diagram groups
 * in one value.
 */
using System.Collections.Generic;

namespace ClpModel
{
    /// <summary>
    /// As a struct it is copied on assignment, but the lists inside are references and stay shared
    /// between copies.
    /// </summary>
    public struct ProjectArgs
    {
        public ProjectSettings settings;
        public PartLists partLists;
        public List<BomLineItem> bomLineItems;
        public List<DiagramStack> diagrams;
        public List<DiagramGroup> diagramGroups;
    }
}
