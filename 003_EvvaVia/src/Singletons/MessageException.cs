/*
 * Internal exception type that only carries a caller-supplied message.
 */
using System;

namespace Singletons
{
	internal class MessageException : Exception
	{
		/// <summary>
		/// The message is handed unchanged to Exception, becoming its Message property.
		/// </summary>
		public MessageException(string message) : base(message)
		{
		}
	}
}
