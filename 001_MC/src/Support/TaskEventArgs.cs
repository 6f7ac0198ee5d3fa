/*
 * Holds the result of one check round; the checking loop writes the internal fields, and Result
 * and Error give read-only access to the code and exception.
 */
using System;
using System.Security.Cryptography;

namespace Support
{
	class TaskEventArgs : EventArgs
    {
        internal Exception CaughtException;
        internal ToggleState ResultCode;
        internal DateTime StartTime;
        internal DateTime EndTime;

        internal TaskEventArgs()
        {
        }

        public ToggleState Result
        {
            get
            {
                return ResultCode;
            }
        }

        public Exception Error
        {
            get
            {
                return CaughtException;
            }
        }
    }
}
