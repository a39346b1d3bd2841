/*
 * Builds the bill-of-materials summary for a view. On each Update it wraps every model line item
 * in a BomLineItemVM, groups them into sections by material class, and sums the cost for each
 * material name within a section. It then adds a final section that holds the project's total
 * cost. A model change raised by the context only asks the attached view to call Update on the
 * main thread, so nothing is rebuilt until the view calls back. Update uses the view directly, so
 * ViewDidLoad must attach one first.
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

namespace ClpViewModel.Bom
{
    public class BomRootVM : ProjectChooserHost
    {
        private IBomRootView _view;
        private String       _projectName;

        public BomRootVM(IUserPrefs prefs, IClpContext context, PlatformSvcs ps)
            : base(prefs,context,ps)
        {
            Sections = new List<BomSummarySectionVM>();
            LineItems = new List<BomLineItemVM>();

            // Model changes only request a refresh from the view; the actual rebuild happens in
            // Update.
            Context.ModelChanged += OnModelChanged;
        }

        public List<BomLineItemVM> LineItems { get; private set; }
        public List<BomSummarySectionVM> Sections { get; private set; }

        public void ViewDidLoad(IBomRootView view)
        {
            _view = view;
        }
        public void ViewDidUnload()
        {
            _view = null;
        }

        public List<BomLineItemVM> GetLineItemsForMaterialName(String name)
        {
            // Exact string match over the current LineItems; returns an empty list when no name
            // matches and several items when names repeat.
            IEnumerable<BomLineItemVM> items = from li in LineItems
                                               where li.MatName == name
                                               select li;

            return items.ToList();
        }

        /*
         * Observable model changes
         */
        public void OnModelChanged()
        {
            // With no view attached, the change is dropped; the next Update rebuilds from the
            // current model anyway.
            if ( _view != null)
            {
                _view.CallUpdateOnMainThread();
            }
        }

        public void Update()
        {
            // LineItems must be rebuilt before InitSections reads them, and the project name must
            // be read first because the totals row uses it.
            CreateLineItemsList();
            _projectName = Context.ActiveProjectName;
            InitSections();
            // The view is used without a null check, so Update is only valid while a view is
            // attached.
            _view.PopToRoot();
            _view.ReloadSummaryTable();
        }

        private void CreateLineItemsList()
        {
            IEnumerable<BomLineItemVM> items = from BomLineItem li in Context.BomLineItems
                                               select new BomLineItemVM(li, Context);
            LineItems = items.ToList();
        }

        public static int SectionSortOrderForMatClass(MaterialClass matClass)
        {
            // Example: Hardware maps to 3, so hardware sorts after dowels; every unlisted class
            // shares 4 and keeps its input order, since LINQ orderby is stable.
            switch ( matClass )
            {
                case MaterialClass.SheetGood    : { return 0; }
                case MaterialClass.Boards       : { return 1; }
                case MaterialClass.Dowels       : { return 2; }
                case MaterialClass.Hardware     : { return 3; }
                default                         : { return 4; }
            }
        }

        void InitSections()
        {
            Sections.Clear();
            Decimal total = 0;

            IOrderedEnumerable<BomLineItemVM> ordered1 =
                from li in LineItems
                orderby SectionSortOrderForMatClass(li.MaterialClass)
                select li;


            // GroupBy keeps keys in order of first appearance, so sections follow the sort order
            // above; grouping is by display name, so classes that share a name land in one
            // section.
            var sections =
                ordered1.
                GroupBy(li => li.MatClassString, li=>li ).
                Select(sxn => sxn).ToList();


            foreach ( var sectionGrouping in sections )
            {
                var section = new BomSummarySectionVM();
                section.MatType = sectionGrouping.Key;

                // Lines with the same material name collapse into one row carrying their summed
                // cost, e.g. plywood lines of 30 and 45 give one row of 75; rows are sorted by
                // name.
                var lines = from line in sectionGrouping
                            group line by line.MatName into g
                            orderby g.Key
                            select new BomSummaryItemVM
                            {
                                MatName = g.Key,
                                TotalCost = g.Sum(x => x.TotalCost)
                            };

                foreach ( var line in lines )
                {
                    section.MatItems.Add(line);
                    // The running total spans every section and feeds the final totals row.
                    total += line.TotalCost;
                }

                Sections.Add(section);
            }

            var totalsSection = new BomSummarySectionVM();
            totalsSection.MatType = "Total Cost";
            // HasDetail false marks the totals row as having no per-material detail, unlike the
            // default true.
            totalsSection.MatItems.Add(new BomSummaryItemVM() { MatName = _projectName, TotalCost = total, HasDetail=false});
            Sections.Add(totalsSection);
        }
    }
}
