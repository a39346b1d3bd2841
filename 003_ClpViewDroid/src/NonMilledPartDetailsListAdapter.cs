/*
 * Lists the fields of a non-milled part, hiding rows whose values are empty or that don't apply to
 * labor. Count adds up the visible rows, and GetResolvedPosition maps each visible position to one
 * of nine fixed row slots (0 to 8), which UpdateDataRow fills. Count and GetResolvedPosition must
 * agree on which rows are hidden.
 */
using System;

using Android.Content;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using ClpCore.Parts;
using ClpViewModel.Parts;
using ClpCore.MillwrightModes.PartModes;
using ClpViewModel.MillModes.Strings;

namespace ClpView.Droid
{
	public class NonMilledPartDetailsListAdapter : BaseAdapter
	{
		readonly Fragment _fragment;
		readonly NonMilledPartDetailItem _vm;

		public NonMilledPartDetailsListAdapter(Fragment fragment, NonMilledPartDetailItem vm)
		{
			_fragment = fragment;
			_vm = vm;
		}

		#region implemented abstract members of BaseAdapter

		/// <summary>
		/// No item objects are exposed; rows are built straight from the view model by position.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = null;

			// The notes row is inflated fresh each time because its multiline layout is never
			// checked for reuse; other rows reuse convertView only when its tag marks it as a
			// dimension cell.
			if (IsNotesRow(position))
			{
				view = _fragment.Activity.LayoutInflater.Inflate(Resource.Layout.multiline_dim_cell, null);
			}
			else
			{
				view = BDCellTag.IsDimLabelCell(convertView) 
					? convertView 
					: _fragment.Activity.LayoutInflater.Inflate(Resource.Layout.dim_label_cell, null);
			}

			UpdateDataRow(view, position);

			return view;
		}

		public override int Count { get { 
				int result = 3;
				// show extra rows where applicable
				if (_vm.Style == PartStyle.Material)
				{
					result += 2;
				}
				if (!String.IsNullOrEmpty(_vm.PartOptionalDescription)) result++;
				if (!String.IsNullOrEmpty(_vm.SubAssembly)) result++;
				if (!String.IsNullOrEmpty(_vm.Info)) result++;
				if (!String.IsNullOrEmpty(_vm.Notes)) result++;
				return result;
			} }

		#endregion

		bool IsNotesRow(int position)
		{
			if (String.IsNullOrEmpty(_vm.Notes))
				return false;

			// Notes is always the last slot, 8, so only that slot needs the multiline layout.
			return 8 == GetResolvedPosition(position);
		}

		/// <summary>
		/// Each check bumps the position past one hidden slot, in ascending order, so later tests
		/// see the already shifted value. Example: for a labor part with a description but no
		/// sub-assembly and no info, position 2 becomes 3 (no sub-assembly), then 4 (labor skips
		/// Material Type), which is Labor Type.
		/// </summary>
		int GetResolvedPosition(int position)
		{
			// Properly skip optional rows
			if (position > 0 && String.IsNullOrEmpty(_vm.PartOptionalDescription))
			{
				++position;
			}

			if (position > 1 && String.IsNullOrEmpty(_vm.SubAssembly))
			{
				++position;
			}

			if (position > 2 && _vm.Style == PartStyle.Labor)
			{
				++position;
			}

			if (position > 5 && _vm.Style == PartStyle.Labor)
			{
				++position;
			}

			if (position > 6 && String.IsNullOrEmpty(_vm.Info))
			{
				++position;
			}

			return position;
		}

		void UpdateDataRow(View view, int position)
		{
			switch (GetResolvedPosition(position))
			{
				case 0:
					DimLabelCell.UpdateCell(view, "Item #", _vm.PartNum);
					break;
				case 1:
					DimLabelCell.UpdateCell(view, "Description", _vm.PartOptionalDescription);
					break;
				case 2:
					DimLabelCell.UpdateCell(view, "Sub-Assembly", _vm.SubAssembly);
					break;
				case 3:
					DimLabelCell.UpdateCell(view, "Material Type", _vm.MaterialTypeHeader);
					break;
				case 4:
					DimLabelCell.UpdateCell(view, _vm.Style == PartStyle.Material ? "Material Name" : "Labor Type", _vm.MaterialName);
					break;
				case 5:
					DimLabelCell.UpdateCell(view, _vm.Style == PartStyle.Material ? "Total Quantity" : "Total Hours", _vm.TotalQty.ToString("n2"));
					break;
				case 6:
					DimLabelCell.UpdateCell(view, "Units", _vm.Units);
					break;
				case 7:
					DimLabelCell.UpdateCell(view, "Info", _vm.Info);
					break;
				case 8:
					MultilineCell.UpdateCell(view, "Notes", _vm.Notes);
					break;
			} // end switch
		}
	}
}
