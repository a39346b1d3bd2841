/*
 * Feeds a four-group expandable list that shows read-only facts about one cutting diagram: its
 * quantity, its stock, the cutting options and summary statistics. The list view asks for counts
 * and views through the BaseExpandableListAdapter overrides. Each view request is routed by group
 * position to an Update…Row helper, which reads straight from the DiagramVM and fills a
 * DimLabelCell or a header cell. Row counts and row filling must agree: GetChildrenCount drops
 * rows for non-lumber stock and for zero part padding, and the matching helpers shift the child
 * position past those same rows.
 */
using System;
using Android.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using ClpCore.Dimensions;
using ClpCore.Formatting;
using ClpCore.Materials;
using ClpViewModel;
using ClpViewModel.Diagrams;
using ClpViewModel.Materials;

namespace ClpView.Droid
{
	public class DiagramInfoAdapter : BaseExpandableListAdapter
	{
		/// <summary>
		/// Supplies the activity whose LayoutInflater builds new cells.
		/// </summary>
		private readonly Fragment _fragment;
		private readonly DiagramVM _vm;

		public DiagramInfoAdapter(Fragment fragment, DiagramVM diagram)
		{
			_fragment = fragment;
			_vm = diagram;
		}

		#region Overrides of BaseExpandableListAdapter

		/// <summary>
		/// No item objects are exposed, because the Update helpers read values from the view model
		/// directly; GetGroup returns null for the same reason.
		/// </summary>
		public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
		{
			return null;
		}

		public override long GetChildId(int groupPosition, int childPosition)
		{
			return childPosition;
		}

		public override int GetChildrenCount(int groupPosition)
		{
			switch (groupPosition)
			{
				case 0:			// Diagram
					return 1;
				case 1:			// Stock
					// Lumber shows five rows including Actual Size; other materials show four, and
					// UpdateStockInfoRow skips the Actual Size slot to match.
					return _vm.StockVM.MatClass == MaterialClass.Lumber ? 5 : 4;
				case 2:			// Cutting options
					// Four kerf and trim dimension rows plus the Cutting Style row, matching cases
					// 0 to 4 in UpdateCuttingOptionsRow.
					return 4+1;
				case 3:			// Stats
					// With zero padding, the two excluding-padding rows are hidden and four rows
					// remain; UpdateStatsRow shifts positions to match.
					return _vm.StockVM.PartPadding == Dimension.Zero ? 4 : 4+2;
			}
			return 0;
		}

		public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
		{
			// Every child row is a DimLabelCell, so any recycled view can be reused without
			// checking its layout.
			var view = convertView ?? _fragment.Activity.LayoutInflater.Inflate(Resource.Layout.DimLabelCell, null);

			UpdateDataRow(view, groupPosition, childPosition);
			return view;
		}

		public override Java.Lang.Object GetGroup(int groupPosition)
		{
			return null;
		}

		public override long GetGroupId(int groupPosition)
		{
			return groupPosition;
		}

		public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			var view = convertView ?? _fragment.Activity.LayoutInflater.Inflate(Resource.Layout.SimpleGroupHeaderCell, null);

			UpdateHeaderRow(view, groupPosition);
			return view;
		}

		public override bool IsChildSelectable(int groupPosition, int childPosition)
		{
			// Rows only display values, so none can be selected.
			return false;
		}

		public override int GroupCount { get { return 4; } }
		public override bool HasStableIds { get { return true; } }

		#endregion

		#region Private methods

		private void UpdateHeaderRow(View view, int groupPosition)
		{
			switch (groupPosition)
			{
				case 0:
					// The first header is built from the diagram number rather than from a string
					// resource.
					SimpleGroupHeaderCellController.UpdateCell(view, $"Diagram {_vm.DiagramNumber}");
					break;
				case 1:
					SimpleGroupHeaderCellController.UpdateCell(view, Resource.String.DiagramStockInfoHdr);
					break;
				case 2:
					SimpleGroupHeaderCellController.UpdateCell(view, Resource.String.CuttingOptionsLabel);
					break;
				case 3:
					SimpleGroupHeaderCellController.UpdateCell(view, Resource.String.StatisticsSummaryHdr);
					break;
			}
		}

		private void UpdateDataRow(View view, int groupPosition, int childPosition)
		{
			switch (groupPosition)
			{
				case 0:
					DimLabelCell.UpdateCell(view, "Quantity", _vm.Count.ToString());
					break;
				case 1:
					UpdateStockInfoRow(view, childPosition);
					break;
				case 2:
					UpdateCuttingOptionsRow(view, childPosition);
					break;
				case 3:
					UpdateStatsRow(view, childPosition);
					break;
			}
		}

		private void UpdateStockInfoRow(View view, int childPosition)
		{
			// Example: for non-lumber stock, child 2 becomes 3 (Vendor) and child 3 becomes 4
			// (Bin); positions 0 and 1 are unchanged.
			if (_vm.StockVM.MatClass != MaterialClass.Lumber && childPosition > 1)
				childPosition++;		// Skip Actual size row for non lumber.

			var stockVm = _vm.StockVM;
			switch (childPosition)
			{
				case 0:		// Stock Type
					DimLabelCell.UpdateCell(view, ViewModelSvcs.NameForMatClass(stockVm.MatClass), stockVm.MatName);
					break;
				case 1:		// Nominal / Stock Size
					var matTypeText = stockVm.MatClass == MaterialClass.Lumber ? "Nominal Size" : "Size";
					var argsFull = stockVm.GetFullSizeArgs();
					argsFull.HideNominalLabel = true;
					DimLabelCell.UpdateCell(view, matTypeText, argsFull);
					break;
				case 2:		// Actual Size
					DimLabelCell.UpdateCell(view, "Actual Size", stockVm.GetActualSizeArgs());
					break;
				case 3:		// Vendor
					DimLabelCell.UpdateCell(view, "Vendor", stockVm.Vendor);
					break;
				case 4:		// Bin
					DimLabelCell.UpdateCell(view, "Bin", stockVm.Bin);
					break;
			}
		}

		private void UpdateCuttingOptionsRow(View view, int childPosition)
		{
			var stockVm = _vm.StockVM;
			switch (childPosition)
			{
				case 0:		// Kerf
					DimLabelCell.UpdateCell(view, "Saw Kerf", new DimensionLabelArgs(stockVm.Kerf));
					break;
				case 1:		// Part Padding
					DimLabelCell.UpdateCell(view, "Part Padding", new DimensionLabelArgs(stockVm.PartPadding));
					break;
				case 2:		// Stock Trim (Rip)
					DimLabelCell.UpdateCell(view, "Stock Trim (Rip)", new DimensionLabelArgs(stockVm.RipCutTrim));
					break;
				case 3:		// Stock Trim (Crosscut)
					DimLabelCell.UpdateCell(view, "Stock Trim (Cross)", new DimensionLabelArgs(stockVm.CrossCutTrim));
					break;
				case 4:		// Cutting Style
					DimLabelCell.UpdateCell(view, "Cutting Style", ViewModelSvcs.NameForCuttingStyle(_vm.CurrentCuttingStyle));
					break;
			}
		}

		private void UpdateStatsRow(View view, int childPosition)
		{
			// Example: with zero padding only four rows exist, so child 3 becomes 5 (Parts Rough
			// Area) and cases 3 and 4 are never reached.
			if (_vm.StockVM.PartPadding == Dimension.Zero && childPosition > 2)
				childPosition += 2;		// Skip the two rows of padded cut related stats.

			var fixedStats = _vm.FixedStats;
			var geoStats = _vm.GeoStats;
			switch (childPosition)
			{
				case 0:			// Waste percentage
					// P1 formats the fraction as a percentage with one decimal place, so a waste
					// fraction of 0.125 displays as 12.5 percent.
					DimLabelCell.UpdateCell(view, "Waste", fixedStats.WastePct.ToString("P1"));
					break;
				case 1: 		// Number of cuts including Padding
					DimLabelCell.UpdateCell(view, "Total Cuts", ViewModelSvcs.ConditionalFormatCount(geoStats.NumberOfCutsIncludingPadding));
					break;
				case 2:			// Cut length including padding
					DimLabelCell.UpdateCell(view, "Total Cut Length", ViewModelSvcs.ConditionalFormatLength(geoStats.CutLengthInchesIncludingPadding));
					break;
				case 3: 		// Number of cuts excluding padding
					DimLabelCell.UpdateCell(view, "Cuts Excl. Padding", ViewModelSvcs.ConditionalFormatCount(geoStats.NumberOfCutsExcludingPadding));
					break;
				case 4:			// Cut length excluding padding
					DimLabelCell.UpdateCell(view, "Cut Length Ex. Padding", ViewModelSvcs.ConditionalFormatLength(geoStats.CutLengthInchesExcludingPadding));
					break;
				case 5:			// Square feet of parts
					DimLabelCell.UpdateCell(view, "Parts Rough Area", ViewModelSvcs.FormatArea(fixedStats.PartsRoughAreaSqIn));
					break;
			}
		}

		#endregion
	}
}
