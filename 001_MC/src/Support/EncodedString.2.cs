using System;
using System.Threading;

namespace Support
{
    [Flags]
    internal enum StepKind
    {
        None = 0
    }

    /// <summary>
    /// The state of the licence object: the stop events and threads of the check and expiry loops,
    /// the expiry date, the stored key hash and its flags. A check is valid only when a key hash is
    /// stored, it matches the computed hash and the expiry date has not passed.
    /// </summary>
    internal partial class EncodedString
    {
        private EventWaitHandle c1dacb485238ee640bf4c13139f607d43;
        private EventWaitHandle ccbae89b930b98ef723f958dc11eaf8a8;
        private Thread c5368659ebc19727137506d3f86094f8a;
        private Thread cee51bce1e2230d48b90cf34fb73e6999;
        private DateTime c8b43908bd533bd0f292683fd15ca51ce = DateTime.MinValue;
        private EventHandler d;
        internal int Interval;
        internal StepKind Flags;
        internal byte[] HashValue;
        internal bool IsInitialized;

        internal event StatusChangedHandler CheckCompleted;

        internal bool CheckState()
        {
            return this.IsInitialized;
        }

        internal bool Validate()
        {
            return this.HasText && this.MatchesHash() && !this.HasExpired();
        }

        /// <summary>
        /// The hash the stored key must match. The licence's own hash is not part of these sources:
        /// this computes nothing, so the check stays closed.
        /// </summary>
        internal byte[] ComputeHash()
        {
            throw new NotSupportedException("The licence hash is not part of these sources; ComputeHash computes nothing.");
        }

        internal void ReleaseResources()
        {
            this.StopCheckThread();
            this.HashValue = null;
            this.IsInitialized = false;
        }

        internal void RaiseCheckCompleted(TaskEventArgs args)
        {
            StatusChangedHandler handler = this.CheckCompleted;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
