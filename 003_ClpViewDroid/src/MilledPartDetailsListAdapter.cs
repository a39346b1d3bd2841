/*
 * Builds the expandable details list for a milled part, whose groups and rows come and go with the
 * part's data. The adapter knows six logical sections (basic info, dimensions, material, banding,
 * notes, diagrams) but shows banding, notes and diagrams only when they have content.
 * GetResolvedGroupPosition maps each shown group index to its logical section, and each section's
 * row-count property and Update helper skip absent rows in the same order. The cut-count row is
 * editable through MilledPartResponder, which writes the entered count back to the view model and
 * hides the keyboard. ListViewUtility adds an expand-every-group helper.
 */
using System;
using ClpViewModel.Parts;
using Android.App;
using Android.Widget;
using Java.Lang;
using View = Android.Views.View;
using ViewGroup = Android.Views.ViewGroup;
using Fragment = Android.Support.V4.App.Fragment;
using ClpCore.Formatting;
using ClpViewModel;
using ClpCore.Parts;
using Android.Views;

namespace ClpView.Droid
{
	public static class ListViewUtility
	{
		/// <summary>
		/// Expands groups 0 through GroupCount−1 as the adapter reports them at call time; groups
		/// that appear later are not expanded by this call.
		/// </summary>
		public static void ExpandAll(this ExpandableListView lv, BaseExpandableListAdapter adapter)
		{
			for (int i = 0; i < adapter.GroupCount; i++)
				lv.ExpandGroup(i);
		}
	}

	public class MilledPartResponder : TextEditResponder
	{
		readonly MilledPartDetailItem _vm;
		private Activity _activity;

		public MilledPartResponder(MilledPartDetailItem vm, Activity activity)
		{
			_vm = vm;
			_activity = activity;
		}

		/// <summary>
		/// Handled starts as false, so editor actions other than Done fall through to the default
		/// handling.
		/// </summary>
		public void OnEditorAction(string text, TextView.EditorActionEventArgs e)
		{
			e.Handled = false;

			if(e.ActionId == Android.Views.InputMethods.ImeAction.Done)
			{
				uint cutCount;
				// Text that is empty, negative or not a whole number fails to parse and leaves
				// CutCount unchanged, but the keyboard is still dismissed.
				if (uint.TryParse(text, out cutCount))
					_vm.CutCount = cutCount;

				e.Handled = true;
				HideKeyboard(_activity);
			}
		}

		public static void HideKeyboard(Activity activity)
		{
			var inputMethodManager = activity.GetSystemService (Android.Content.Context.InputMethodService) as Android.Views.InputMethods.InputMethodManager;
			View v = activity.CurrentFocus;
			// With no focused view there is no window token, so the keyboard is left as it is.
			if (v != null)
				inputMethodManager.HideSoftInputFromWindow(v.WindowToken, 0);
		}
	}

	public class MilledPartDetailsListAdapter : BaseExpandableListAdapter
	{
		private readonly Fragment _fragment;
		private readonly MilledPartDetailItem _vm;
		readonly MilledPartResponder _responder;

		public MilledPartDetailsListAdapter(Fragment fragment, MilledPartDetailItem vm)
		{
			_fragment = fragment;
			_vm = vm;

			// A single responder is shared by every cut-count cell this adapter fills.
			_responder = new MilledPartResponder(vm, fragment.Activity);
		}


		#region Overrides of BaseExpandableListAdapter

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
			// The displayed group is mapped to its logical section before a row count is chosen.
			groupPosition = GetResolvedGroupPosition(groupPosition);
			switch (groupPosition)
			{
				case 0:		// Basic Info
					return BasicRowsCount;
				case 1:		// Dimensions
					return DimensionsRowCount;
				case 2:		// Material
					return MaterialsRowCount;
				case 3:		// Banding
					return BandingRowsCount;
				case 4:		// Notes
					return NotesRowsCount;
				// Any section past Notes is the Diagrams group, which has one row.
				default:	//Diagrams
					return 1;
			}
		}

		public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
		{
			View view = null;

			// Cell layouts differ by row, so a recycled view is reused only when its tag shows the
			// matching layout; the notes cell is inflated fresh every time.
			if (IsNotesRow(groupPosition, childPosition))
				view = ( (Activity)_fragment.Activity ).LayoutInflater.Inflate(Resource.Layout.MultilineCell, null);
			else if (IsCutCountRow(groupPosition, childPosition))
				view = BDCellTag.IsNumericLabelCell(convertView) ? convertView : ( (Activity)_fragment.Activity ).LayoutInflater.Inflate(Resource.Layout.NumericEditLabelCell, null);

			else
			{
				// For standard DimLabel cell we reuse any cell that has the right tag 
				view = BDCellTag.IsDimLabelCell(convertView) ? convertView :
					( (Activity)_fragment.Activity ).LayoutInflater.Inflate(Resource.Layout.DimLabelCell, null);
			}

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
			var view = convertView ?? ( (Activity)_fragment.Activity ).LayoutInflater.Inflate(Resource.Layout.SimpleGroupHeaderCell, null);

			UpdateHeaderRow(view, groupPosition);
			return view;
		}

		public override bool IsChildSelectable(int groupPosition, int childPosition)
		{
			// Every row reports as selectable; the fragment's ChildClick handler acts only on the
			// Diagrams row.
			return true;
		}

		public override int GroupCount
		{
			get
			{
				// Basic info, dimensions and material always appear, and banding, notes and
				// diagrams each add one group when they have content. Example: a banded part with
				// no info or notes but a diagram list gives 3+1+1 = 5 groups.
				int ret = 3;
				if (_vm.Banding.IsAnyEdgeBanded) ret++;
				if (!(string.IsNullOrEmpty(_vm.Info) && string.IsNullOrEmpty(_vm.Notes))) ret++;
				if (_vm.DiagramsTextList != string.Empty)
					ret++;
				return ret;
			}
		}

		public override bool HasStableIds { get { return true; } }

		#endregion Overrides of BaseExpandableListAdapter

		#region Group/Data Row methods

		bool IsNotesRow(int groupPosition, int childPosition)
		{
			groupPosition = GetResolvedGroupPosition(groupPosition);
			// Notes is logical section 4, and its row 1 is the multiline Notes cell.
			if (groupPosition != 4) return false;

			// Only Convert Group 4 Row 0 to Row 1 if there are no Info.
			if (childPosition == 0 && string.IsNullOrEmpty(_vm.Info)) childPosition++;

			// Example: with Info empty, displayed row 0 becomes 1 and is the Notes row; with Info
			// present, row 0 is Info and row 1 is Notes.
			return (1 == childPosition);
		}

		bool IsCutCountRow(int groupPosition, int childPosition)
		{
			groupPosition = GetResolvedGroupPosition(groupPosition);
			if (groupPosition != 0) return false;

			return (1 == childPosition);
		}

		/// <summary>
		/// Public because the fragment uses it to detect taps on the diagrams group; any row of
		/// logical section 5 counts.
		/// </summary>
		public bool IsDiagramsRow(int groupPosition, int childPosition)
		{
			groupPosition = GetResolvedGroupPosition(groupPosition);
			return (groupPosition == 5);
		}

		/// <summary>
		/// Example: with no banding and no info or notes, shown group 3 becomes 4 in the first step
		/// and 5 in the second, so it is the Diagrams group. With no banding but notes present,
		/// shown group 3 is Notes and group 4 is Diagrams. The second test sees the already-shifted
		/// value, which is why the steps run in this order.
		/// </summary>
		int GetResolvedGroupPosition(int groupPosition)
		{
			if (groupPosition > 2 && !_vm.Banding.IsAnyEdgeBanded)
				groupPosition++;		// Convert Banding section to Notes section.
			if (groupPosition > 3 && string.IsNullOrEmpty(_vm.Info) && string.IsNullOrEmpty(_vm.Notes))
				groupPosition++;		// Convert Notes section to Diagram section
			return groupPosition;
		}

		private void UpdateHeaderRow(View view, int groupPosition)
		{
			groupPosition = GetResolvedGroupPosition(groupPosition);

			switch (groupPosition)
			{
				case 0:
					// The first header uses the part number instead of a resource string.
					SimpleGroupHeaderCellController.UpdateCell(view, $"Part {_vm.PartNum}");
					break;
				case 1:
					SimpleGroupHeaderCellController.UpdateCell(view, Resource.String.PartsInfoHdr);
					break;
				case 2:
					SimpleGroupHeaderCellController.UpdateCell(view, Resource.String.PartsMaterialHdr);
					break;
				case 3:
					SimpleGroupHeaderCellController.UpdateCell(view, Resource.String.PartsBandingHdr);
					break;
				case 4:
					SimpleGroupHeaderCellController.UpdateCell(view, Resource.String.NotesHdr);
					break;
				case 5:
					SimpleGroupHeaderCellController.UpdateCell(view, Resource.String.DiagramHdr);
					break;
			}
		}

		private void UpdateDataRow(View view, int groupPosition, int childPosition)
		{
			groupPosition = GetResolvedGroupPosition(groupPosition);

			switch (groupPosition)
			{
				case 0:
					UpdateBasicInfoRow(view, childPosition);
					break;
				case 1:
					UpdateDimensionsRowInfo(view, childPosition);
					break;
				case 2:
					UpdateMaterialRow(view, childPosition);
					break;
				case 3:
					UpdateBandingRow(view, childPosition);
					break;
				case 4:
					UpdateNotesRow(view, childPosition);
					break;
				case 5:
					UpdateDiagramsRow(view);
					break;
			}
		}

		#endregion Group/Data Row methods

		#region Basic Info Methods

		int BasicRowsCount
		{
			get
			{
				var ret = 2;      // Total Copies and Cut
				// Skipped copies add two rows: the skip count and the reason.
				if (_vm.SkipCount != 0) ret += 2;
				if (!string.IsNullOrEmpty(_vm.Description)) ret++;
				if (!string.IsNullOrEmpty(_vm.SubAssembly)) ret++;

				return ret;
			}
		}
		/// <summary>
		/// Must mirror BasicRowsCount, because each missing block shifts later positions up.
		/// </summary>
		private void UpdateBasicInfoRow(View view, int childPosition)
		{
			// Compress the child rows to reflect missing rows:
			if (childPosition > 1 && _vm.SkipCount == 0) childPosition += 2;
			// Example: with no skips, no description and a sub-assembly there are three rows; row
			// 2 becomes 4 in the skip step, then 5 because Description is empty, and lands on
			// Sub-Assembly.
			if (childPosition > 3 && string.IsNullOrEmpty(_vm.Description)) childPosition++;
			if (childPosition > 4 && string.IsNullOrEmpty(_vm.SubAssembly)) childPosition++;

			switch (childPosition)
			{
				case 0:
					DimLabelCell.UpdateCell(view, "Total Quantity", _vm.TotalCopies.ToString());
					break;
				case 1:
					// The cell gets the shared responder and is editable only when the view model
					// allows it.
					NumericEditLabelCell.UpdateCell(view, "# Cut", _vm.CutCount, _responder, _vm.IsCutCountEditable);
					break;
				case 2:
					DimLabelCell.UpdateCell(view, "Copies Skipped", _vm.SkipCount.ToString());
					break;
				case 3:
					DimLabelCell.UpdateCell(view, "Reason Skipped", _vm.SkipReason);
					break;
				case 4:
					DimLabelCell.UpdateCell(view, "Description", _vm.Description);
					break;
				case 5:
					DimLabelCell.UpdateCell(view, "Sub-Assembly", _vm.SubAssembly);
					break;
			}
		}

		#endregion Basic Info Methods

		#region Dimensions Methods

		int DimensionsRowCount
		{
			get
			{
				var ret = 2;        // Actual  and  Finished
				if (_vm.IsShowFinalCutDims) ret++;
				if (_vm.IsShowRoughDims) ret++;
				return ret;
			}
		}

		/// <summary>
		/// Mirrors DimensionsRowCount. Example: with the final-cut size hidden and the rough size
		/// shown there are three rows, and row 2 becomes 3 (Rough Cut Size).
		/// </summary>
		private void UpdateDimensionsRowInfo(View view, int childPosition)
		{
			if (childPosition > 1 && !_vm.IsShowFinalCutDims) childPosition++;
			if (childPosition > 2 && !_vm.IsShowRoughDims) childPosition++;

			switch (childPosition)
			{
				case 0:
					DimLabelCell.UpdateCell(view, "Actual Thickness", new DimensionLabelArgs(_vm.Thickness)); break;
				case 1: 
					DimLabelCell.UpdateCell(view, "Finished Size", 
								new DimensionLabelArgs(_vm.FinishedWidth, _vm.FinishedLength)); break;
				case 2: 
					DimLabelCell.UpdateCell(view, "Before Banding", 
								new DimensionLabelArgs(_vm.FinalCutWidth, _vm.FinalCutLength)); break;
				case 3: 
					DimLabelCell.UpdateCell(view, "Rough Cut Size", 
								new DimensionLabelArgs(_vm.RoughWidth, _vm.RoughLength)); break;
			}
		}

		#endregion Dimensions Methods

		#region Material Row Methods

		int MaterialsRowCount
		{
			get
			{
				var ret = 2;
				// The Part Padding row appears only for non-zero padding; UpdateMaterialRow needs
				// no shift because it is the last row.
				if (_vm.PartPadding != ClpCore.Dimensions.Dimension.Zero) ret++;
				return ret;
			}
		}

		private void UpdateMaterialRow(View view, int childPosition)
		{
			switch (childPosition)
			{
				case 0:
					DimLabelCell.UpdateCell(view, "Type", _vm.MaterialTypeHeader); break;
				case 1:
					DimLabelCell.UpdateCell(view, "Name", _vm.MaterialName); break;
				case 2: 
					DimLabelCell.UpdateCell(view, "Part Padding", 
								new DimensionLabelArgs(_vm.PartPadding)); break;
			}
		}

		#endregion Material Row Methods

		#region Banding Row Methods

		int BandingRowsCount
		{
			get
			{
				{
					// Counts the edges whose entry is non-null, which is how an unbanded edge is
					// represented here.
					var ret = 0;
					foreach (var edge in _vm.Banding.Edges.Values)
					{
						if (edge != null) ret++;
					}
					return ret;
				}
			}
		}

		/// <summary>
		/// Banded edges are listed in slot order, and each null edge among Bottom, Length and
		/// Ripcut pushes the position past it. Example: with Bottom unbanded and Length banded, row
		/// 0 becomes 1 (Length). The adjusted position is cast straight to Edge, so it relies on
		/// the Edge values matching these slots.
		/// </summary>
		private void UpdateBandingRow(View view, int childPosition)
		{
			// Skip non-banded edges.
			if (_vm.Banding.Edges[Edge.Bottom] == null) childPosition++;
			if (childPosition > 0 && _vm.Banding.Edges[Edge.Length] == null) childPosition++;
			if (childPosition > 1 && _vm.Banding.Edges[Edge.Ripcut] == null) childPosition++;

			var edge = (Edge)childPosition;
			var edgeVm = _vm.Banding.Edges[edge];

			DimLabelCell.UpdateCell(view, edgeVm.EdgeName, edgeVm.LongDisplayName);
			// The row background takes the edge's banding color, looked up from its color index.
			view.SetBackgroundColor(Droid.PartImageViewUtility.GetBandingColor(edgeVm.ColorIndex));
		}

		#endregion Banding Row Methods

		#region Notes Row Methods

		int NotesRowsCount
		{
			get
			{
				{
					var ret = 0;
					// There is one row each for Info and Notes when present; GroupCount hides the
					// whole group when both are empty.
					if (!string.IsNullOrEmpty(_vm.Info)) ret++;
					if (!string.IsNullOrEmpty(_vm.Notes)) ret++;
					return ret;
				}
			}
		}

		private void UpdateNotesRow(View view, int childPosition)
		{
			// Skip Info if not present
			if (childPosition == 0 && string.IsNullOrEmpty(_vm.Info)) childPosition++;

			switch (childPosition)
			{
				case 0:
					DimLabelCell.UpdateCell(view, "Info", _vm.Info);
					break;
				case 1:
					// MultilineCell matches the layout that GetChildView inflates when IsNotesRow
					// is true.
					MultilineCell.UpdateCell(view, "Notes", _vm.Notes);
					break;
			}
		}

		#endregion Notes Row Methods

		#region Diagram Row Methods

		private void UpdateDiagramsRow(View view)
		{
			DimLabelCell.UpdateCell(view, "Diagrams", _vm.DiagramsTextList);
		}

		#endregion Diagram Row Methods
	}
}
