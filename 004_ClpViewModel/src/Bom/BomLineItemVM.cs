using System;
using System.Collections.Generic;
using Clp;
using ClpCore.Formatting;
using ClpCore.Materials;
using ClpModel;
using ClpViewModel;

namespace ClpViewModel.Bom
{
    /// <summary>
    /// View model over one bill-of-materials line; reads go straight to the model line, so nothing
    /// here is cached.
    /// </summary>
    public class BomLineItemVM
    {
        private readonly BomLineItem _lineItem;
        private readonly IClpContext _context;

        public BomLineItemVM(BomLineItem lineItem, IClpContext context)
        {
            _lineItem = lineItem;
            _context = context;
        }
    
        public Boolean Checked
        {
            get { return _lineItem.Checked;}
        }

        /// <summary>
        /// Flips the checked flag on the shared model line and then asks the context to persist it;
        /// the order matters so the update sees the new value.
        /// </summary>
        public void ToggleChecked()
        {
            _lineItem.Checked = !_lineItem.Checked;
            _context.UpdateBomLineItem(_lineItem);
        }

        public String VendorLabel
        {
            // A null or empty vendor both come back as an empty string, so views never receive
            // null.
            get { return String.IsNullOrEmpty(_lineItem.SizeCost.Vendor) ? String.Empty : _lineItem.SizeCost.Vendor; }
        }

        public String BinLabel
        {
            // The "Bin: " prefix is added only when a bin is set; otherwise the label is empty
            // rather than a bare prefix.
            get { return String.IsNullOrEmpty(_lineItem.SizeCost.Bin) ? String.Empty : "Bin: " + _lineItem.SizeCost.Bin; }
        }

        public MaterialClass MaterialClass
        {
            get { return _lineItem.Material.MatClass; }
        }

        public string MatClassString
        {
            get { return ViewModelSvcs.NameForMatClass(_lineItem.Material.MatClass); }
        }

        public string MatName
        {
            get { return _lineItem.Material.Name; }
        }

        public DimensionLabelArgs GetFullSizeDescription()
        {
            return _lineItem.SizeCost.GetFullSizeDescription();
        }

        public String QtyWithUnits
        {
            get { return _lineItem.GetPhysicalQtyWithUnits(); }
        }
        /// <summary>
        /// Summed per material name by BomRootVM to build the summary totals.
        /// </summary>
        public decimal TotalCost
        {
            get { return _lineItem.TotalCost; }
        }
    }


    // VM for a section of the BoM - has a title like 'Sheet Goods' or 'Milled Parts' and a list of specific materials
    public class BomSectionVM
    {
        public String Title { get; set; }
        public List<BomLineItemVM> LineItems { get; set; }
    }

    // VM for an item in the BoM Summary section
    public class BomSummaryItemVM
    {
        public BomSummaryItemVM()
        {
            HasDetail = true;
        }

        public String MatName { get; set; }
        public decimal TotalCost { get; set; }
        public bool HasDetail { get; set; }
    }

    // VM for a section of the BoM Summary.  Has a title like 'Sheet Goods' and a List of materials
    public class BomSummarySectionVM
    {

        public BomSummarySectionVM()
        {
            MatItems = new List<BomSummaryItemVM>();
        }

        public String MatType { get; set; }

        public List<BomSummaryItemVM> MatItems { get; private set; }
    }
}
