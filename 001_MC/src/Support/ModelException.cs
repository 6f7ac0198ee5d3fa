/*
 * Exception that only carries a message, passed unchanged to the base Exception.
 */
using System;

namespace Support
{
    class ModelException : Exception
    {
        public ModelException(string message)
            : base(message)
        {
        }
    }
}
