/*
 * Hosts three action-bar tabs (parts, diagrams, bill of materials) that take turns filling one
 * fragment container, and reports its lifecycle to the shared RootVM. OnCreate resolves the view
 * model and registers itself as its view before building the tabs. OnStart tells the view model
 * the tabs have appeared. The options menu opens the project chooser or settings as separate
 * activities.
 */
using Android.App;
using ClpViewModel;
using Android.Widget;
using Android.Views;
using Android.OS;
using Android.Content;
using Android.Support.V4.Widget;
using System;
using TinyIoC;

namespace ClpView.Droid
{
    /// <summary>
    /// SingleTask keeps a single instance of this activity. Because screen-size and orientation
    /// changes are handled without recreating it, rotation does not rerun OnCreate or rebuild the
    /// tabs.
    /// </summary>
    [Activity (Label = "@string/app_name", LaunchMode = Android.Content.PM.LaunchMode.SingleTask, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation)]			
	public class RootTabsActivity : Activity, IRootView
    {
		RootVM _vm = null;

        protected override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);
			// OnStart always runs after OnCreate, so _vm is set before RootTabsDidAppear is
			// called.
			_vm = IocHelper.Resolve();
			_vm.SetView(this);

            SetContentView(Resource.Layout.Main);

            ActionBar.NavigationMode = ActionBarNavigationMode.Tabs;
          
            // Each tab keeps the one fragment instance created here and reuses it every time that
            // tab is selected.
            AddTab(Resource.String.parts, new PartsListFragment());
			AddTab(Resource.String.diagrams, new DiagramsListFragment());
            AddTab(Resource.String.bom, new BomSummaryFragment());
        }
			
		private void AddTab(int resId, Fragment view)
		{			
			var tab = this.ActionBar.NewTab();
			tab.SetText(this.Resources.GetString(resId));
					
			tab.TabSelected += (sender, e) => 
			{									
				// Whatever currently fills the container is removed first, so only the selected
				// tab's fragment is shown.
				var fragment = this.FragmentManager.FindFragmentById(Resource.Id.mainFragmentContainer);
				if(fragment != null)
					e.FragmentTransaction.Remove(fragment);
				
				e.FragmentTransaction.Add(Resource.Id.mainFragmentContainer, view);
			};
			
			tab.TabUnselected += (sender, e) => 
			{					
				e.FragmentTransaction.Remove(view);				
			};
			
			ActionBar.AddTab(tab);
		
		}

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);

            MenuInflater.Inflate(Resource.Menu.main_options, menu);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {                   
                case Resource.Id.menu_item_open_project:
                    ShowProjectChooser(null);
                    return true;

                case Resource.Id.menu_item_settings:
                    ShowSettings();
                    return true;

                default:
                    return base.OnOptionsItemSelected(item);
            }                     
        }

		protected override void OnStart()
		{
			base.OnStart ();
			// This runs on every start, including when the user returns from the chooser or
			// settings activities.
			_vm.RootTabsDidAppear(false);
		}

		
		public void ShowProjectChooser(string filepath)
		{
			var intent = new Intent(this, typeof(ProjectChooserActivity));

			StartActivity(intent);
		}

		private void ShowSettings()
		{
			var intent = new Intent(this, typeof(SettingsActivity));

			StartActivity(intent);
		}
    }
}
