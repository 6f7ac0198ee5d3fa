/*
 * Defines an exception carrying only a message, passed unchanged to Exception.
 */
using System;

namespace MC
{
    public class InputCheckException : Exception
    {
        public InputCheckException(string message): base(message)
        {
        }

    }
}
