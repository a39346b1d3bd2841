// A stand-in of Android (Android.OS): Bundle, and the main thread's Looper, which runs what the app
// posts to the UI thread one item at a time, as Android's main loop does.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> _values = new Dictionary<string, object> ();

		public void PutInt (string key, int value) { _values [key] = value; }
		public void PutLong (string key, long value) { _values [key] = value; }
		public int GetInt (string key) { return GetInt (key, 0); }
		public int GetInt (string key, int defaultValue) { return _values.TryGetValue (key, out var v) && v is int i ? i : defaultValue; }
		public void PutString (string key, string value) { _values [key] = value; }
		public string GetString (string key) { return _values.TryGetValue (key, out var v) ? v as string : null; }
		public long GetLong (string key) { return _values.TryGetValue (key, out var v) && v is long l ? l : 0; }
	}

	/// <summary>
	/// The main thread's message loop. Prepare makes the calling thread the main thread; awaits in the
	/// app's code then come back to it through Loop or RunUntil.
	/// </summary>
	public sealed class Looper : SynchronizationContext
	{
		readonly Queue<(SendOrPostCallback, object)> _queue = new Queue<(SendOrPostCallback, object)> ();
		Thread _thread;
		int _pending;

		public static Looper MainLooper { get; } = new Looper ();

		public static void Prepare ()
		{
			MainLooper._thread = Thread.CurrentThread;
			SetSynchronizationContext (MainLooper);
		}

		public static bool IsMainThread { get { return Thread.CurrentThread == MainLooper._thread; } }

		public override void Post (SendOrPostCallback d, object state)
		{
			lock (_queue) {
				_queue.Enqueue ((d, state));
				Monitor.PulseAll (_queue);
			}
		}

		public void Post (Action action) { Post (_ => action (), null); }

		/// <summary>An async void method of the app starts or ends on this thread.</summary>
		public override void OperationStarted () { Interlocked.Increment (ref _pending); }
		public override void OperationCompleted () { Interlocked.Decrement (ref _pending); }

		/// <summary>Runs queued items until none is left and no async void method is still running; false on timeout.</summary>
		public static bool RunUntilIdle (TimeSpan timeout)
		{
			return RunUntil (() => Volatile.Read (ref MainLooper._pending) == 0, timeout);
		}

		/// <summary>Runs everything queued, including what the items queue while they run.</summary>
		public static void Loop ()
		{
			while (MainLooper.RunOne (0)) { }
		}

		/// <summary>Runs queued items until done() holds or the time is up; false on timeout.</summary>
		public static bool RunUntil (Func<bool> done, TimeSpan timeout)
		{
			var end = DateTime.UtcNow + timeout;
			Loop ();
			while (!done ()) {
				var left = (int)(end - DateTime.UtcNow).TotalMilliseconds;
				if (left <= 0)
					return false;
				MainLooper.RunOne (Math.Min (left, 50));
				Loop ();
			}
			return true;
		}

		bool RunOne (int waitMs)
		{
			(SendOrPostCallback, object) item;
			lock (_queue) {
				if (_queue.Count == 0 && waitMs > 0)
					Monitor.Wait (_queue, waitMs);
				if (_queue.Count == 0)
					return false;
				item = _queue.Dequeue ();
			}
			item.Item1 (item.Item2);
			return true;
		}
	}
}
