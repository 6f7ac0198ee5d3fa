/*
 * Declares the Windows timer-queue calls and the callback shape they invoke. With TimerQueue left
 * at zero, timers go to the process's default queue.
 */
using System;
using System.Runtime.InteropServices;

namespace Support
{
    /// <summary>
    /// The delegate passed as callback must stay referenced while the timer lives, or the garbage
    /// collector may collect it while native code still calls it.
    /// </summary>
    internal delegate void WaitCompletionHandler(IntPtr parameter, int timerOrWaitFired);

    /// <summary>
    /// The kernel32 timer-queue functions (Windows only). TimerQueue is the default queue.
    /// </summary>
    internal static class NativeMethods
    {
        internal static IntPtr TimerQueue = IntPtr.Zero;

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error tell why a false return failed.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool CreateTimerQueueTimer(ref IntPtr phNewTimer, IntPtr timerQueue, WaitCompletionHandler callback,
            IntPtr parameter, uint dueTime, uint period, uint flags);

        /// <summary>
        /// With a zero completionEvent, the call returns without waiting for a running callback.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool DeleteTimerQueueTimer(IntPtr timerQueue, IntPtr timer, IntPtr completionEvent);
    }
}
