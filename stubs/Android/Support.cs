// A stand-in of Android (Android.Support.V4.App, Android.Support.V4.View): the support library's
// fragments run on the same fragment machinery as Android.App here.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.App
{
	public class Fragment : Android.App.Fragment
	{
		public new FragmentActivity Activity { get { return (FragmentActivity)base.Activity; } }
	}

	public class FragmentManager : Android.App.FragmentManager
	{
		internal FragmentManager (Android.App.Activity activity) : base (activity) { }
	}

	public class FragmentActivity : Android.App.Activity
	{
		FragmentManager _manager;
		public FragmentManager SupportFragmentManager { get { return (FragmentManager)FragmentManager; } }
		public override Android.App.FragmentManager FragmentManager { get { return _manager ?? (_manager = new FragmentManager (this)); } }
	}

	/// <summary>Hands a pager one fragment per page, made when the page is shown.</summary>
	public abstract class FragmentStatePagerAdapter : Java.Lang.Object
	{
		protected FragmentStatePagerAdapter (FragmentManager fm) { Manager = fm; }
		internal FragmentManager Manager { get; }
		public abstract int Count { get; }
		public abstract Fragment GetItem (int position);
	}
}

namespace Android.Support.V4.View
{
	/// <summary>Shows the page at CurrentItem: its fragment is added with this pager as container.</summary>
	public class ViewPager : Android.Views.ViewGroup
	{
		public void SetCurrentItem (int item, bool smoothScroll) { CurrentItem = item; }
		Android.Support.V4.App.FragmentStatePagerAdapter _adapter;
		Android.App.Fragment _page;
		int _current;

		public ViewPager (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public Android.Support.V4.App.FragmentStatePagerAdapter Adapter {
			get { return _adapter; }
			set {
				_adapter = value;
				ShowPage (_current);
			}
		}

		public int CurrentItem {
			get { return _current; }
			set { ShowPage (value); }
		}

		void ShowPage (int position)
		{
			_current = position;
			if (_adapter == null || position < 0 || position >= _adapter.Count)
				return;
			var ft = _adapter.Manager.BeginTransaction ();
			if (_page != null)
				ft.Remove (_page);
			_page = _adapter.GetItem (position);
			ft.Add (Id, _page).Commit ();
		}
	}
}
