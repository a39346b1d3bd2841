/*
 * Launcher activity that shows the splash theme and immediately starts ProjectChooserActivity;
 * NoHistory keeps it off the back stack, so Back never returns to it.
 */
using Android.App;
using Android.OS;

namespace ClpView.Droid
{
    [Activity (Theme = "@style/ThemeSplash", MainLauncher = true, NoHistory = true)]			
    public class SplashActivity : Activity
    {
        public SplashActivity ()
        {
        }
        
        protected override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);
            StartActivity (typeof (ProjectChooserActivity));
        }
    }
}
