/*
 * Drives the diagrams summary table. It sorts the context's diagram groups into a sheet-goods
 * section and a second section for every other material class, then maps table section and row
 * coordinates onto groups and thumbnails. Each group shows a header row and, when expanded, one
 * row per thumbnail; toggling a header returns the row paths to insert or delete. It also builds
 * DetailDiagramContext objects that place a diagram either among all diagrams or among one milled
 * part's diagrams. Model changes are passed to the attached view, which calls Update to rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClpCore.Formatting;
using ClpCore.Materials;
using ClpCore.Platform;
using Clp;
using ClpModel;
using ClpViewModel;
using ClpViewModel.ProjectChooser;

namespace ClpViewModel.Diagrams 
{
    /// <summary>
    /// Section and row coordinate of one table row.
    /// </summary>
    public struct SectionRow
    {
        public Int32 Section;
        public Int32 Row;

        public SectionRow(Int32 section, Int32 row)
        {
            Section = section;
            Row = row;
        }
    }
    public class TableViewRowChangeArgs
    {
        public RowChangeStyle style;
        /// <summary>
        /// Rows affected by a single expand or collapse; all of them share one style.
        /// </summary>
        public List<SectionRow> Paths = new List<SectionRow>();
    }
    public class DiagramsRootVM : ProjectChooserHost
    {
        IDiagramsRootView _view;

        DiagramsSummarySection _sgSection = new DiagramsSummarySection("Sheet Goods",       MaterialClass.SheetGood);
        /// <summary>
        /// Despite its title, this section receives every group whose class is not sheet goods.
        /// </summary>
        DiagramsSummarySection _dlSection = new DiagramsSummarySection("Dimensioned Lumber", MaterialClass.Boards);

        public DiagramsRootVM(IUserPrefs prefs, IClpContext context, PlatformSvcs ps)
            : base(prefs, context, ps)
        {
            Context.ModelChanged += OnModelChanged;
        }

        public void OnViewLoaded(IDiagramsRootView view)
        {
            _view = view;
            // Sections are built on load so counts are ready before the table queries them.
            InitSections();
        }

        public void OnViewUnloaded()
        {
            _view = null;
        }

        /*
         * Observable model changes
         */
        void OnModelChanged()
        {
            if ( _view != null )
            {
                _view.CallUpdateOnMainThread();
            }
        }

        public void Update()
        {
            InitSections();
            _view.ReloadTable();
            _view.PopToRoot();
        }

        void InitSections()
        {
            // Groups are recreated from the model each time, so every group starts expanded again
            // after a rebuild.
            _sgSection.ClearGroups();
            _dlSection.ClearGroups();

            foreach ( DiagramGroup modelGroup in Context.DiagramGroups )
            {
                MatSizeDiagramsGroup diagramGroup = new MatSizeDiagramsGroup(modelGroup, Context);
                if ( diagramGroup.MatClass == MaterialClass.SheetGood )
                {
                    _sgSection.AddGroup(diagramGroup);
                }
                else
                {
                    _dlSection.AddGroup(diagramGroup);
                }
            }

            SectionsCount = (_sgSection.IsEmpty?0:1) + (_dlSection.IsEmpty?0:1);
            GroupsCount = _sgSection.GroupsCount + _dlSection.GroupsCount;

            // With no groups the table still reports one section, so the view can show an empty
            // placeholder; TitleForSection and RowsCurrentlyDisplayedCount handle IsEmpty
            // separately.
            if (SectionsCount == 0)
            {
                IsEmpty = true;
                SectionsCount = 1;
            }
            else
            {
                IsEmpty = false;
            }

        }

        public Boolean IsEmpty { get; private set; }
        public Int32 SectionsCount { get; private set; }
        public Int32 GroupsCount { get; private set; }

        public Int32 GetThumbnailCountForGroup(Int32 groupIndex)
        {
            return GetGroupAtIndex(groupIndex).Thumbnails.Count;
        }

        // If there are both corpsure and lumber, the groups will be stuck back to back.  The sgSection will have groupCount groups, and the dlSection will follow.
        // If only one is present, things are easier.
        public MatSizeDiagramsGroup GetGroupAtIndex(Int32 groupIndex)
        {
            if ( !_sgSection.IsEmpty && _sgSection.GroupsCount > groupIndex )
            {
                return _sgSection.GroupAt(groupIndex);
            }

            // Group indexes run through sheet goods first, then lumber: with 3 sheet-good groups,
            // index 4 maps to lumber group 1.
            Int32 idx = groupIndex - _sgSection.GroupsCount;
            return _dlSection.GroupAt(idx);
        }

        public ThumbnailVM GetThumbnailVMAtIndex(Int32 groupIndex, Int32 childIndex)
        {
            MatSizeDiagramsGroup group = GetGroupAtIndex(groupIndex);
            return group.Thumbnails[childIndex];
        }

        public String TitleForSection(int section)
        {
            if (IsEmpty)
            {
                return String.Empty;
            }
            DiagramsSummarySection sectionModel = GetResolvedSection(section);
            return sectionModel.Title;
        }

        public int RowsCurrentlyDisplayedCount(int section)
        {
            if ( IsEmpty )
            {
                return 1;
            }
            DiagramsSummarySection sectionModel = GetResolvedSection(section);
            return sectionModel.RowsCurrentlyDisplayedCount;
        }

        public DiagramsSummarySection GetResolvedSection(int sectionDisplayed)
        {
            // Section 0 is sheet goods when present, otherwise lumber; section 1 exists only when
            // both are non-empty and is always lumber.
            if ( sectionDisplayed == 0 )
            {
                return _sgSection.IsEmpty ? _dlSection : _sgSection;
            }
            // we don't need to check if dlsection is not empty, because sections count will be 0
            return _dlSection;
        }

        public Boolean IsGroupHeader(Int32 section, Int32 row)
        {
            DiagramsSummarySection sectionModel = GetResolvedSection(section);
            return sectionModel.IsGroupHeader(row);
        }

        public TableViewRowChangeArgs ToggleThumbnailDisplayForGroup(Int32 section, Int32 row)
        {
            DiagramsSummarySection sectionModel = GetResolvedSection(section);
            MatSizeDiagramsGroup diagramGroup;
            Int32 idx;
            sectionModel.ResolveDisplayedRowIsHeader(row, out diagramGroup, out idx);
            TableViewRowChangeArgs args = new TableViewRowChangeArgs();
            // The style reflects the state before toggling: an expanded group deletes its
            // thumbnail rows, a collapsed one inserts them.
            args.style = diagramGroup.IsExpanded ? RowChangeStyle.Delete : RowChangeStyle.Insert;

            for (Int32 newIndex = 0; newIndex < diagramGroup.Thumbnails.Count; newIndex++)
            {
                // Thumbnail rows follow the header directly: a header at row 2 with 3 thumbnails
                // gives rows 3, 4 and 5; row is expected to be a header.
                args.Paths.Add(new SectionRow(section,row+newIndex+1));
            }

            // Flipped only after the paths are built, so the args describe the change the view is
            // about to show.
            diagramGroup.IsExpanded = !diagramGroup.IsExpanded;
            return args;
        }

        public DetailDiagramContext GetDetailDiagramContext(Int32 section, Int32 row)
        {
            DiagramsSummarySection sectionModel = GetResolvedSection(section);
            MatSizeDiagramsGroup diagramGroup;
            Int32 idx;
            sectionModel.ResolveDisplayedRowIsHeader(row, out diagramGroup, out idx);

            // The row must resolve to a thumbnail; a header row leaves idx at -1.
            ThumbnailVM thumbnailVM = diagramGroup.Thumbnails[idx];

            Int32 diagramCount = Context.AllDiagrams.Count;
            // Position is counted among all diagrams, not within the group; adding 1 makes it
            // 1-based.
            Int32 diagramIdx = Context.AllDiagrams.IndexOf(thumbnailVM.Stack);

            DiagramVM vm = new DiagramVM(thumbnailVM.Stack, diagramGroup.UnformattedPrefix, Context);

            DetailDiagramContext ctxt = new DetailDiagramContext(vm, diagramCount, diagramIdx+1);

            return ctxt;
        }

        public Int32 GetIndexForGroupAndChild(Int32 group, Int32 child)
        {
            ThumbnailVM vm = GetThumbnailVMAtIndex(group, child);

            return Context.AllDiagrams.IndexOf(vm.Stack);
        }

        public DetailDiagramContext GetDetailDiagramContextForGroupAndChild(Int32 group, Int32 child)
        {
            ThumbnailVM stackVM = GetThumbnailVMAtIndex(group, child);
            Int32 ctxt = Context.AllDiagrams.IndexOf(stackVM.Stack) + 1;

            // Reuses the thumbnail's existing DiagramVM instead of building a new one as the
            // section-and-row overload does.
            return new DetailDiagramContext(stackVM.DiagramVM, Context.AllDiagrams.Count, ctxt);
        }

        DiagramGroup GetGroupForStack(DiagramStack stack)
        {
            return Context.GetGroupForStack(stack);
        }

        public DetailDiagramContext GetDetailDiagramContext(Int32 index, UInt32 selectedPartOrdinal)
        {
            // Ordinal 0 means no part is selected, so index counts over all diagrams; otherwise
            // index and count cover only the selected part's diagrams, e.g. index 2 of a part on 4
            // diagrams gives 3 of 4.
            if ( selectedPartOrdinal == 0 )
            {
                DiagramStack stack = Context.AllDiagrams[index];
                DiagramGroup group = GetGroupForStack(stack);
                DiagramVM vm = new DiagramVM(stack,group.Prefix,Context);
                return new DetailDiagramContext(vm, Context.AllDiagrams.Count, index + 1, null);
            }
            else
            {
                MilledPart selectedPart = Context.FindMilledPartByOrdinal(selectedPartOrdinal);
                var partStacks = selectedPart.DiagramSequenceInfo.Diagrams;
                DiagramStack selectedStack = partStacks.ElementAt(index);
                DiagramGroup group = GetGroupForStack(selectedStack);

                DiagramVM diagramVM = new DiagramVM(selectedStack, group.Prefix, Context);

                var count = partStacks.Count();
                var currNum = index + 1;
                return new DetailDiagramContext(diagramVM, count, currNum, selectedPart);
            }
        }
    }
}
