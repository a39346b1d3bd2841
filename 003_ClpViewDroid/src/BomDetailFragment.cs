/*
 * Shows the bill-of-materials line items of one material in a dialog list. NewInstance puts the
 * material name in the fragment's Arguments, and OnCreateView reads it back. OnCreateView then
 * asks the shared BomRootVM for that material's line items and gives the list to BomDetailAdapter,
 * which binds one cell per item by position. Each cell's checkbox carries its current view model
 * in its Tag through BomLineItemVMWrapper, and a click toggles that item.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using ClpViewModel.Bom;
using Java.Lang;

namespace ClpView.Droid
{
	/// <summary>
	/// The line items of one material, over the BOM tab: vendor, bin, size, quantity and cost, and
	/// a checkbox that marks the item as bought.
	/// </summary>
	public class BomDetailFragment : DialogFragment
	{
		private const string MAT_NAME = "MatName";

		/// <summary>
		/// The name travels in Arguments, which Android keeps when it re-creates the fragment,
		/// rather than in a field.
		/// </summary>
		public static BomDetailFragment NewInstance(string matName)
		{
			var args = new Bundle();
			args.PutString(MAT_NAME, matName);
			return new BomDetailFragment { Arguments = args };
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var v = inflater.Inflate(Resource.Layout.BomDetailFragment, container, false);
			var items = IocHelper.Resolve().BomRootVM.GetLineItemsForMaterialName(Arguments.GetString(MAT_NAME));
			v.FindViewById<ListView>(Resource.Id.lvBomDetail).Adapter = new BomDetailAdapter(this, items);
			return v;
		}
	}

	/// <summary>
	/// View.Tag takes a Java.Lang.Object, so the view model is carried in this wrapper.
	/// </summary>
	public class BomLineItemVMWrapper : Object
	{
		public BomLineItemVM VM { get; set; }
	}

	public class BomDetailAdapter : BaseAdapter
	{
		private readonly Fragment _fragment;
		private readonly List<BomLineItemVM> _items;

		public BomDetailAdapter(Fragment fragment, List<BomLineItemVM> items)
		{
			_fragment = fragment;
			_items = items;
		}

		public override int Count { get { return _items.Count; } }
		public override Object GetItem(int position) { return null; }
		public override long GetItemId(int position) { return position; }

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var view = convertView;
			// Only a newly inflated cell gets the click handler, so a recycled cell never gets a
			// second one.
			if (view == null)
			{
				view = _fragment.Activity.LayoutInflater.Inflate(Resource.Layout.BomDetailCell, null);
				var checkbox = view.FindViewById<CheckBox>(Resource.Id.bomDetailCheckbox);
				// Reads the view model from the Tag at click time, so a recycled row toggles the
				// item it currently shows.
				checkbox.Click += (sender, e) => ((BomLineItemVMWrapper)checkbox.Tag).VM.ToggleChecked();
				// A focusable checkbox would take focus and clicks away from its list row.
				checkbox.Focusable = false;
			}
			var vm = _items[position];
			var cb = view.FindViewById<CheckBox>(Resource.Id.bomDetailCheckbox);
			cb.Checked = vm.Checked;
			cb.Tag = new BomLineItemVMWrapper { VM = vm };
			view.FindViewById<TextView>(Resource.Id.bomDetailVendor).Text = vm.VendorLabel;
			view.FindViewById<TextView>(Resource.Id.bomDetailBin).Text = vm.BinLabel;
			view.FindViewById<CompoundDimLabel>(Resource.Id.bomDetailSize).Args = vm.GetFullSizeDescription();
			view.FindViewById<TextView>(Resource.Id.bomDetailQty).Text = vm.QtyWithUnits;
			// The "C" format shows the value as currency in the current culture.
			view.FindViewById<TextView>(Resource.Id.bomDetailCost).Text = vm.TotalCost.ToString("C");
			return view;
		}
	}
}
