/*
 * Opens the support page by starting a view intent for a fixed address from the given fragment,
 * which lets the system pick the app that shows it.
 */
using Android.App;
using Android.Content;
using Android.Net;

namespace ClpView.Droid
{
    public static class WebUtility
    {
        private const string SUPPORT_URL = "http://www.viewer-product.example/viewer/support";

        public static void ShowSupportWebsite(Fragment fragment)
        {
            var uri = Uri.Parse(SUPPORT_URL);
            var intent = new Intent(Intent.ActionView, uri);
            fragment.StartActivity(intent);
        }
    }
}
