using ClpCore.Materials;
using ClpModel;
using System.Collections.Generic;
using System;
using System.Linq;

namespace ClpViewModel.Diagrams
{
    // VM for a section of the DiagramsRoot Summary
    public class DiagramsSummarySection
    {
        private List<MatSizeDiagramsGroup> _groups;
        public DiagramsSummarySection(String title, MaterialClass matClass)
        {
            MaterialClass = matClass;
            Title = title;
            _groups = new List<MatSizeDiagramsGroup>();
        }

        public MaterialClass MaterialClass { get; private set; }
        public String Title { get; private set; }

        public void ClearGroups()
        {
            _groups.Clear();
        }

        public void AddGroup(MatSizeDiagramsGroup dg)
        {
            _groups.Add(dg);
        }

        // somewhat of a counting hack --- they header counts as 1.  the children are considered to be equal to the height of the header if expanded.  
        public Int32 RowsCurrentlyDisplayedCount
        {
            get
            {
                return _groups.Sum(
                    (MatSizeDiagramsGroup x) => x.RowsCurrentlyDisplayed);
            }
        }

        public Boolean IsEmpty
        {
            get { return _groups.Count == 0; }
        }

        public Boolean IsGroupHeader(Int32 displayedRow)
        {
            MatSizeDiagramsGroup outGroup;
            Int32 outChildIndex;
            Boolean isHeader = ResolveDisplayedRowIsHeader(displayedRow, out outGroup, out outChildIndex);

            return isHeader;
        }

        // Simple case.  if the cell is a header, return the group and the correct boolean and be done with it.
        // Otherwise, resolve the thumbnail within the group.  The group is easily skippable if it is not expanded.
        public Boolean ResolveDisplayedRowIsHeader(Int32 displayedRow, out MatSizeDiagramsGroup diagramGroup, out Int32 thumbnailIndex)
        {
            diagramGroup = null;
            thumbnailIndex = -1;
            Int32 currentRow = 0;
            foreach (MatSizeDiagramsGroup group in _groups)
            {
                if (currentRow == displayedRow)
                {
                    diagramGroup = group;
                    return true;
                }

                if (group.IsExpanded)
                {
                    currentRow += group.Thumbnails.Count;
                    // After adding the group's thumbnails, currentRow is the last child row minus
                    // one header, so the >= comparison already accounts for the header row.
                    if (currentRow >= displayedRow )
                    {
                        diagramGroup = group;
                        thumbnailIndex = displayedRow - (currentRow - group.Thumbnails.Count) -1;
                        return false;
                    }
                }
                currentRow++;
            }
            return true;
        }

        public Int32 GroupsCount
        {
            get { return _groups.Count; }
        }

        public MatSizeDiagramsGroup GroupAt(Int32 groupIndex)
        {
            return _groups[groupIndex];
        }
    }
}
