/*
 * Runs two background loops over an object whose state lives in a Flags bit set and a few fields.
 * CheckLoop waits a randomized period, calls Validate each round and reports results through
 * RaiseCheckCompleted. ExpiryLoop sleeps until Expiry passes, then stops itself, calls
 * ReleaseResources and raises Completed. Signalling a loop's wait handle ends that loop, and the
 * matching Stop method then clears the thread and handle fields. Public setters need IsInitialized
 * and keep Flags bits in step with the stored values, while getters call CheckState first.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace Support
{
    internal partial class EncodedString
    {
        /// <summary>
        /// Setting the handle makes the loop's wait return true so it breaks, and the join waits
        /// for it before both fields are nulled; a second call finds the handle null and does
        /// nothing.
        /// </summary>
        private void StopCheckThread()
        {
            if (c1dacb485238ee640bf4c13139f607d43 != null)
            {
                bool signaled = this.c1dacb485238ee640bf4c13139f607d43.Set();
                this.c5368659ebc19727137506d3f86094f8a.Join();
                c1dacb485238ee640bf4c13139f607d43 = null;
                c5368659ebc19727137506d3f86094f8a = null;
            }
        }

        private void CheckLoop()
        {
            // One args object is reused for every round, so fields not set in a branch keep their
            // earlier values.
            TaskEventArgs args = new TaskEventArgs();
            // The base wait is Interval scaled by two table factors, and jitter is an integer
            // fraction of it.
            int period = this.Interval * BinaryTableReader.ReadInt32(16352) * BinaryTableReader.ReadInt32(16356);
            Random random = new Random(DateTime.UtcNow.GetHashCode());
            int jitter = period / BinaryTableReader.ReadInt32(16360);
            args.StartTime = DateTime.UtcNow;
            args.EndTime = DateTime.UtcNow;
            ToggleState lastCode = (ToggleState)BinaryTableReader.ReadInt32(16364);
            while (true)
            {
                try
                {
                    // Random.Next throws if the table bound is below -jitter, and the catch then
                    // records a failed round.
                    int millisecondsTimeout = period + random.Next(-jitter, BinaryTableReader.ReadInt32(16368));
                    if (this.c1dacb485238ee640bf4c13139f607d43.WaitOne(millisecondsTimeout, BinaryTableReader.ReadInt32(16372) != 0))
                    {
                        break;
                    }
                    // A false Validate becomes an exception so both failure paths share the catch
                    // branch.
                    if (!this.Validate())
                    {
                        throw new Exception(StringTableReader.ReadString(9626));
                    }
                    args.CaughtException = null;
                    args.ResultCode = (ToggleState)BinaryTableReader.ReadInt32(16376);
                    args.EndTime = DateTime.UtcNow;
                }
                catch (Exception e)
                {
                    args.CaughtException = e;
                    args.ResultCode = (ToggleState)BinaryTableReader.ReadInt32(16380);
                    args.StartTime = DateTime.UtcNow;
                }
                try
                {
                    // The event fires when the code differs from the last one raised, or on any
                    // round whose code is zero; handler exceptions are swallowed so the loop keeps
                    // running.
                    if (lastCode != args.ResultCode || (int)args.ResultCode == 0)
                    {
                        lastCode = args.ResultCode;
                        RaiseCheckCompleted(args);
                    }
                }
                catch
                {
                }
            }
        }

        public bool IsEnabled
        {
            get
            {
                bool isValid = this.CheckState();
                // The result depends on three table entries: a mask, a value to compare the masked
                // bits with, and the 1-or-0 outcome to match.
                return (((int)this.Flags & BinaryTableReader.ReadInt32(16384)) == BinaryTableReader.ReadInt32(16388) ? 1 : 0) == BinaryTableReader.ReadInt32(16392);
            }
            set
            {
                // Until IsInitialized holds, writes throw NotSupportedException; true ORs one
                // table mask into Flags, false ANDs another.
                if (!this.IsInitialized)
                {
                    throw new NotSupportedException(StringTableReader.ReadString(5984));
                }
                if (value)
                {
                    this.Flags = (StepKind)((int)this.Flags | BinaryTableReader.ReadInt32(16396));
                }
                else
                {
                    this.Flags = (StepKind)((int)this.Flags & BinaryTableReader.ReadInt32(16400));
                }
            }
        }

        /// <summary>
        /// The join is optional, but the handle is always closed and both fields cleared, so later
        /// calls do nothing.
        /// </summary>
        private void StopExpiryThread(bool waitForThread)
        {
            if (this.ccbae89b930b98ef723f958dc11eaf8a8 != null)
            {
                bool signaled = this.ccbae89b930b98ef723f958dc11eaf8a8.Set();
                if (waitForThread)
                {
                    this.cee51bce1e2230d48b90cf34fb73e6999.Join();
                }
                this.ccbae89b930b98ef723f958dc11eaf8a8.Close();
                ccbae89b930b98ef723f958dc11eaf8a8 = null;
                cee51bce1e2230d48b90cf34fb73e6999 = null;
            }
        }

        internal void OnCompleted()
        {
            if (d != null)
            {
                d(this, EventArgs.Empty);
            }
        }

        public event EventHandler Completed
        {
            // Synchronized accessors lock on this instance so concurrent subscribe and unsubscribe
            // calls cannot lose a handler combined into d.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                d = (EventHandler)Delegate.Combine(d, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                d = (EventHandler)Delegate.Remove(d, value);
            }
        }

        private void ExpiryLoop()
        {
            while (true)
            {
                // Any exception in a pass is swallowed and the loop runs again.
                try
                {
                    int timeout = BinaryTableReader.ReadInt32(16404);
                    timeout *= BinaryTableReader.ReadInt32(16408);
                    // On expiry the loop stops itself, frees resources and raises Completed, in
                    // that order, before leaving.
                    if (this.HasExpired())
                    {

                        this.StopExpiryThread(BinaryTableReader.ReadInt32(16412) != 0);
                        this.ReleaseResources();
                        this.OnCompleted();
                        break;
                    }
                    TimeSpan remaining = this.c8b43908bd533bd0f292683fd15ca51ce - DateTime.UtcNow;
                    // If 300 ms remain and the table-built wait is longer, the wait is cut to 300
                    // ms so the loop wakes as Expiry passes.
                    if (remaining.TotalMilliseconds < timeout)
                    {
                        timeout = (int)remaining.TotalMilliseconds;
                    }
                    // A signal from StopExpiryThread ends the loop without raising Completed.
                    if (this.ccbae89b930b98ef723f958dc11eaf8a8.WaitOne(timeout, BinaryTableReader.ReadInt32(16416) != 0))
                    {

                        break;
                    }
                    
                }
                catch (Exception)
                {
                }
            }
        }

        public DateTime Expiry
        {
            get
            {
                bool isValid = this.CheckState();
                return this.c8b43908bd533bd0f292683fd15ca51ce;
            }
            set
            {
                if (!this.IsInitialized)
                {
                    throw new NotSupportedException(StringTableReader.ReadString(5984));
                }
                // Any value below DateTime.MaxValue ORs a table mask into Flags; MaxValue itself
                // ANDs another mask in.
                this.c8b43908bd533bd0f292683fd15ca51ce = value;
                if (this.c8b43908bd533bd0f292683fd15ca51ce < DateTime.MaxValue)
                {
                    this.Flags = (StepKind)((int)this.Flags | BinaryTableReader.ReadInt32(16420));
                }
                else
                {
                    this.Flags = (StepKind)((int)this.Flags & BinaryTableReader.ReadInt32(16424));
                }
            }
        }

        public bool IsLocked
        {
            get
            {
                bool isValid = this.CheckState();
                return (((int)this.Flags & BinaryTableReader.ReadInt32(16428)) == BinaryTableReader.ReadInt32(16432) ? 1 : 0) == BinaryTableReader.ReadInt32(16436);
            }
        }

        internal bool HasExpired()
        {
            // DateTime comparison ignores Kind, so Expiry is compared with UtcNow as if it were
            // UTC.
            return this.Expiry < DateTime.UtcNow;
        }

        public byte[] Hash
        {
            get
            {
                bool isValid = this.CheckState();
                return this.HashValue;
            }
            set
            {
                if (!this.IsInitialized)
                {
                    throw new NotSupportedException(StringTableReader.ReadString(5984));
                }
                // Null or empty input nulls HashValue and ANDs a mask into Flags; otherwise the
                // given array is stored as is.
                if (value == null || value.Length == 0)
                {
                    HashValue = null;
                    Flags = (StepKind)((int)Flags & BinaryTableReader.ReadInt32(16440));
                    return;
                }
                HashValue = value;
                Flags = (StepKind)((int)Flags | BinaryTableReader.ReadInt32(16444));
            }
        }

        public string Text
        {
            get
            {
                bool isValid = this.CheckState();
                if (this.HasText)
                {
                    return Convert.ToBase64String(HashValue);
                }
                return string.Empty;
            }
            set
            {
                if (!this.IsInitialized)
                {
                    throw new NotSupportedException(StringTableReader.ReadString(5984));
                }
                // Empty text leaves the hash untouched; other text is Base64-decoded, throwing
                // FormatException if invalid, and goes through the Hash setter.
                if (value == null || value.Length == 0)
                {
                    return;
                }
                byte[] bytes = Convert.FromBase64String(value);
                Hash = bytes;
            }
        }

        public bool HasText
        {
            get
            {
                bool isValid = this.CheckState();
                return (((int)this.Flags & BinaryTableReader.ReadInt32(16448)) == BinaryTableReader.ReadInt32(16452) ? 1 : 0) == BinaryTableReader.ReadInt32(16456);
            }
        }

        public virtual bool MatchesHash()
        {
            try
            {
                // Returning early on a length mismatch lets the loop index both arrays up to
                // HashValue.Length.
                byte[] array = this.ComputeHash();
                if (this.HashValue.Length != array.Length)
                {
                    return BinaryTableReader.ReadInt32(16460) != 0;
                }
                // The start index and step come from the table, as does the value at every return
                // here.
                for (int i = BinaryTableReader.ReadInt32(16464); i < this.HashValue.Length; i += BinaryTableReader.ReadInt32(16472))
                {
                    if (array[i] != this.HashValue[i])
                    {
                        return BinaryTableReader.ReadInt32(16468) != 0;
                    }
                }
                return BinaryTableReader.ReadInt32(16476) != 0;
            }
            catch (Exception)
            {
                // Any exception, such as a null HashValue or a failing ComputeHash, yields a
                // table-derived result instead of propagating.
                return BinaryTableReader.ReadInt32(16480) != 0;
            }
        }
    }
}
