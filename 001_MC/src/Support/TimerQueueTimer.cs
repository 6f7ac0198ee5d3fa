/*
 * Wraps a Win32 timer-queue timer. The constructor creates it with the given due time and period,
 * and each tick runs OnTimer, which calls the supplied EventHandler with this object as sender.
 * DeleteTimer, also reached through Dispose, removes the timer.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;

namespace Support
{
	[SuppressUnmanagedCodeSecurity]
	class TimerQueueTimer : IDisposable
	{
		private IntPtr timerHandle;
		/// <summary>
		/// Keeping the delegate in a field stops the garbage collector from reclaiming it while
		/// native code still holds a pointer to it.
		/// </summary>
		private WaitCompletionHandler waitCallback;
		private EventHandler callback;
		internal int lastError;

		internal TimerQueueTimer
			(uint dueTime, uint period, 
			 EventHandler callback)
		{
			this.callback = callback;

			waitCallback = new WaitCompletionHandler
				(OnTimer);
			if (NativeMethods.CreateTimerQueueTimer
				(ref timerHandle,
				 NativeMethods.TimerQueue,
				 waitCallback,
				 IntPtr.Zero, dueTime, period, (uint)BinaryTableReader.ReadInt32(20580)) == false)
				throw new System.Exception();
			// This line is reached only after creation succeeds, because a failed call has already
			// thrown.
			lastError = Marshal.GetLastWin32Error();
		}

		private void OnTimer
			(IntPtr parameter, int timerOrWaitFired)
		{
			// With a null callback the timer keeps firing but each tick does nothing.
			if (callback != null)
			{
				// Execute the callback, passing the current
				// object as the Sender
				callback
					(this, EventArgs.Empty);
			}
		}

		void IDisposable.Dispose()
		{
			DeleteTimer();
		}

		internal void DeleteTimer()
		{
			if (timerHandle != System.IntPtr.Zero)
			{
				bool success = NativeMethods.DeleteTimerQueueTimer(System.IntPtr.Zero,
																			 timerHandle,
																			 System.IntPtr.Zero);
				// Zeroing the handle turns any later DeleteTimer or Dispose call into a no-op.
				timerHandle = System.IntPtr.Zero;
			}
		}
	}
}
