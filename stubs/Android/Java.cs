// A stand-in of Android (Java.Lang, Android.Runtime): the base object of the Java-side API that
// 003_ClpViewDroid builds on. No Android runtime exists on these machines.
using System;

namespace Java.Lang
{
	public class Object : IDisposable
	{
		public Object () { }
		public Object (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }
		public virtual void Dispose () { }
	}
}

namespace Android.Runtime
{
	public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

	public static class ResourceIdManager
	{
		/// <summary>Ids are fixed at build time here, so there is nothing to update.</summary>
		public static void UpdateIdValues () { }
	}
}
