/*
 * Android subclass of PCLHelper; its static constructor registers an instance as
 * PCLHelper.Instance, and it backs sorted sets with IosSortedSet.
 */
using ClpCore.Platform;
namespace ClpView.Droid
{
	public class AndroidPCLHelper : PCLHelper
	{
		static AndroidPCLHelper ()
		{
			PCLHelper.Instance = new AndroidPCLHelper();
		}

		public AndroidPCLHelper ()
		{
		}

		public override BDSortedSet<T> CreateSortedSet<T> ()
		{
			return new IosSortedSet<T>();
		}
	}
}
