using System;

namespace SydeLio.Gateway.Exceptions
{
    /// <summary>
    /// A gateway operation that is not valid in the current state.
    /// </summary>
    public class InvalidOperationException : Exception
    {
        public InvalidOperationException(string message) : base(message)
        {
        }
    }
}
