/*
 * Holds the file and preference services given at construction and answers simple platform
 * queries: a blocking delay, the current UI culture, and short-date formatting in the current
 * culture.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using ClpCore.Platform;


namespace ClpView.Droid
{
    public class AndroidPlatformSvcs : PlatformSvcs
    {
		private readonly IFileSvc _fs;
		public IFileSvc FileSvc { get { return _fs; } }

		private readonly IPrefsSvc _prefsSvc;
		public IPrefsSvc PrefsSvc { get { return _prefsSvc; } }

		private readonly PCLHelper _pclHelper;

		public AndroidPlatformSvcs (IFileSvc fileSvc, IPrefsSvc prefsSvc, PCLHelper pclHelper)
        {
            _fs = fileSvc;
			_prefsSvc = prefsSvc;
            _pclHelper = pclHelper;
			_pclHelper.NoOpToAvoidCompilerWarning ();
        }



        public void TestingDelay(TimeSpan ts)
        {
			// Blocks the calling thread for the whole span; on the UI thread the interface stops
			// responding for ts.
			Task.Delay (ts).Wait ();
        }

		public CultureInfo CurrentUICulture { get { return CultureInfo.CurrentUICulture; } }

		public string GetShortDateString (DateTime dt)
		{
			return dt.ToShortDateString ();
		}
    }
}
