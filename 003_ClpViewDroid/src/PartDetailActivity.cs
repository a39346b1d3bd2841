/*
 * Hosts a swipeable pager of part detail pages for one part style, opening at the part index given
 * in the intent. The style and starting index come from intent extras, defaulting to milled parts
 * and index 0. The action bar's up button closes the activity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using ClpCore.Parts;

namespace ClpView.Droid
{
	/// <summary>
	/// Orientation and screen-size changes are handled by the activity itself, so it is not
	/// recreated on rotation.
	/// </summary>
	[Activity(Label = "Part Details", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
	public class PartDetailActivity : FragmentActivity
	{
		public const string ARG_INDEX = "PartIndex";
		public const string ARG_PART_STYLE = "PartStyle";

		private PartDetailPagerAdapter _pagerAdapter;
		private Android.Support.V4.View.ViewPager _pager;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.PartDetailPager);
			Window.SetSoftInputMode(SoftInput.AdjustPan);

			var style = (PartStyle)Intent.GetIntExtra(ARG_PART_STYLE, (int)PartStyle.Milled);
			_pagerAdapter = new PartDetailPagerAdapter(SupportFragmentManager, style);
			_pager = FindViewById<Android.Support.V4.View.ViewPager>(Resource.Id.pager);
			_pager.Adapter = _pagerAdapter;

			var index = Intent.GetIntExtra(ARG_INDEX, 0);
			// Passing false jumps to the starting page without a scroll animation.
			_pager.SetCurrentItem(index, false);

			ActionBar.Show();
			ActionBar.SetDisplayHomeAsUpEnabled(true);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch(item.ItemId)
			{
				case Android.Resource.Id.Home:
					Dismiss();
					return true;
			}
			return base.OnOptionsItemSelected(item);
		}

		void Dismiss()
		{
			Finish();
		}		
	}
}
