/*
 * Supplies one detail fragment per part of the chosen style, with the page count taken from the
 * shared parts root view model. Milled parts get the milled fragment, and other styles get the
 * non-milled one.
 */
using ClpCore.Parts;
using ClpViewModel.Parts;
using Android.Support.V4.App;
using Fragment = Android.Support.V4.App.Fragment;

namespace ClpView.Droid
{
	public class PartDetailPagerAdapter : FragmentStatePagerAdapter
	{
		private readonly PartStyle _style;
		private readonly PartsRootVM _rootVM;

		public PartDetailPagerAdapter(FragmentManager fm, PartStyle style) : base(fm)
		{
			_style = style;
			_rootVM = IocHelper.Resolve().PartsRootVM;
		}

		public override int Count { get { return _rootVM.GetPartsCount(_style); } }

		public override Fragment GetItem(int position)
		{
			if (_style == PartStyle.Milled)
				return MilledPartDetailFragment.NewInstance(position);

			return NonMilledPartDetailFragment.NewInstance(position, _style);
		}
	}
}
