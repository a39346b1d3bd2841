/*
 * Adapts the diagrams view model to an expandable list: groups become header cells and each
 * group's thumbnails become child cells. When the model is empty, the list shows one placeholder
 * group with no children. Group and child ids are their plain positions.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using ClpViewModel.Diagrams;
using System;

namespace ClpView.Droid
{
	public class DiagramsListAdapter : BaseExpandableListAdapter
	{
		private readonly DiagramsRootVM _vm;
		private readonly Fragment _fragment;

		public DiagramsListAdapter (Fragment fragment, DiagramsRootVM vm)
		{
			_fragment = fragment;
			_vm = vm;
		}

		#region implemented abstract members of BaseExpandableListAdapter

		public override Java.Lang.Object GetChild (int groupPosition, int childPosition)
		{
			return null;
		}

		public override long GetChildId (int groupPosition, int childPosition)
		{
			return childPosition;
		}

		public override int GetChildrenCount (int groupPosition)
		{
			// Zero while empty, so the single placeholder group never expands into thumbnails.
			return _vm.IsEmpty ? 0 : _vm.GetThumbnailCountForGroup (groupPosition);
		}

		public override View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
		{
			var v = convertView ?? _fragment.Activity.LayoutInflater.Inflate (Resource.Layout.ThumbnailCell, null);
			// Only a freshly inflated cell gets its click handler; a recycled cell already has
			// one, and adding another would toggle the checkbox and the model twice per tap.
			if (convertView == null) {
				ThumbnailCellController.InitializeCell (v);
			}
			ThumbnailCellController.UpdateCell (v, _vm.GetThumbnailVMAtIndex (groupPosition, childPosition), _fragment.Resources);
			return v;
		}

		public override Java.Lang.Object GetGroup (int groupPosition)
		{
			return null;
		}

		public override long GetGroupId (int groupPosition)
		{
			return groupPosition;
		}

		public override View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			var v = convertView ?? _fragment.Activity.LayoutInflater.Inflate (Resource.Layout.DMDiagramsGroupCell, null);
			// Runs on every call, recycled view or not, because a recycled header may have been
			// showing the other state.
			if (_vm.IsEmpty) {
				DiagramGroupCellController.InitializeEmptyPlaceholderCell (v, _fragment.Resources);
			} else {
				DiagramGroupCellController.InitializeCell (v, _vm.GetGroupAtIndex (groupPosition), _fragment.Resources);
			}
			return v;
		}

		public override bool IsChildSelectable (int groupPosition, int childPosition)
		{
			return true;
		}

		public override int GroupCount {
			// One while empty, for the placeholder header.
			get { return _vm.IsEmpty ? 1 : _vm.GroupsCount; }
		}

		public override bool HasStableIds {
			get { return true; }
		}
		#endregion
	}
}
